using System;

namespace PRIDALIN
{
    /// <summary>
    /// Addresses of the server's endpoints, under the base address that the PRIDALIN_SERVER setting gives (this machine by default)
    /// </summary>
    public static class Endpoint
    {
        /// <summary>
        /// The variable is read again on every access, so a change to PRIDALIN_SERVER applies to
        /// the next request.
        /// </summary>
        public static string baseURL => Environment.GetEnvironmentVariable("PRIDALIN_SERVER") ?? "http://127.0.0.1:5080";

        public static string registerUID => baseURL + "/user/register";

        public static string Product(string identifier)
        {
            // Escaping keeps a slash or a space in the identifier inside one path segment.
            return baseURL + "/product/" + Uri.EscapeDataString(identifier);
        }
    }
}
