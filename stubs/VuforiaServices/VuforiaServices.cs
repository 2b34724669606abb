// Stand-ins for two services of Vuforia that the editor extension calls and that can't be had here, on 127.0.0.1:
//   the version look-up (VUFORIA_VERSION_PORT, 5081): POST of a look-up request {"sdk_version": ...} answers
//     from versions.json beside it: the latest version, its URL and message, and whether it is newer than the one sent;
//   the licence service (VUFORIA_LICENSE_PORT, 5082), reached as the HTTPS proxy of the licence requests, whose
//     addresses the code names inline: it refuses every request (403) and says so on its console.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public sealed class VersionServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly JsonObject latest;

    public VersionServer(int port)
    {
        latest = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "versions.json"))).AsObject();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Dispose() => listener.Close();

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException)
            {
                return;
            }
            var request = JsonNode.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
            var latestVersion = (string)latest["latest_version"];
            var answer = new JsonObject
            {
                ["result_code"] = "Success",
                ["upgrade_available"] = Version.TryParse((string)request?["sdk_version"], out var sent) && new Version(latestVersion) > sent,
                ["latest_version"] = latestVersion,
                ["installer_url"] = (string)latest["installer_url"],
                ["upgrade_message"] = (string)latest["upgrade_message"],
            };
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer.ToJsonString()));
            context.Response.Close();
        }
    }
}

/// <summary>The licence service: every request, or proxy tunnel to it, is refused.</summary>
public sealed class LicenseServer : IDisposable
{
    private readonly TcpListener listener;
    public int Refused;

    public LicenseServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Serve);
    }

    public void Dispose() => listener.Stop();

    private async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception exception) when (exception is SocketException || exception is ObjectDisposedException)
            {
                return;
            }
            using (client)
            {
                var stream = client.GetStream();
                var requestLine = new StreamReader(stream).ReadLine();
                if (string.IsNullOrEmpty(requestLine))
                {
                    continue;
                }
                Interlocked.Increment(ref Refused);
                Console.WriteLine("Licence service stand-in: refused " + requestLine);
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
            }
        }
    }
}

static class VuforiaServices
{
    public static void Main()
    {
        var versionPort = int.Parse(Environment.GetEnvironmentVariable("VUFORIA_VERSION_PORT") ?? "5081");
        var licensePort = int.Parse(Environment.GetEnvironmentVariable("VUFORIA_LICENSE_PORT") ?? "5082");
        using var versions = new VersionServer(versionPort);
        using var licences = new LicenseServer(licensePort);
        Console.WriteLine($"Vuforia version service stand-in on http://127.0.0.1:{versionPort}, licence service stand-in on http://127.0.0.1:{licensePort}");
        Thread.Sleep(Timeout.Infinite);
    }
}
