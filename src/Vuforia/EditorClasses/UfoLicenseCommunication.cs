/*
 * Sends a license request as JSON in an HTTP POST to a configured URL and returns the parsed reply
 * as a response object. RequestUfoLicenseKey adds a certificate check to the process-wide
 * ServicePointManager for the length of the call and removes it afterwards. It builds the request
 * through SetupRequest and parses each reply body through ProcessResponse. Exceptions are not
 * rethrown: they are stored on the returned response.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    internal class UfoLicenseCommunication : IUfoLicenseCommunication
    {
        private readonly string mAuthToken;
        private readonly int mTimeoutMilliseconds;
        private readonly string mUfoLicenseRequestUrl;

        /// <summary>
        /// The default timeout of 30000 ms is 30 seconds, applied as the request timeout.
        /// </summary>
        public UfoLicenseCommunication(string url, string authToken, int timeoutMilliseconds = 30000)
        {
            mUfoLicenseRequestUrl = url;
            mAuthToken = authToken;
            mTimeoutMilliseconds = timeoutMilliseconds;
        }

        public UfoLicenseResponseDto RequestUfoLicenseKey(UfoLicenseRequestDto requestDto)
        {
            ServicePointManager.ServerCertificateValidationCallback += OnValidateServerCertificate;
            UfoLicenseResponseDto responseDto;
            WebResponse webResponse = null;
            try
            {
                // GetResponse throws WebException for HTTP error statuses, so error bodies are
                // handled in the catch below.
                webResponse = SetupRequest(requestDto).GetResponse();
                responseDto = ProcessResponse(webResponse.GetResponseStream());
            }
            catch (WebException webException)
            {
                // If the server sent a body, its JSON is parsed the same way as a success.
                // Otherwise the default value is used.
                responseDto = webException.Response != null ? ProcessResponse(webException.Response.GetResponseStream()) : default(UfoLicenseResponseDto);
                responseDto.Exception = webException;
            }
            catch (Exception exception)
            {
                responseDto = new UfoLicenseResponseDto { Exception = exception };
            }

            // Only a successful response is held here. In the catch paths webResponse is still
            // null.
            webResponse?.Close();

            // This matches the += above, so handlers do not pile up across calls.
            ServicePointManager.ServerCertificateValidationCallback -= OnValidateServerCertificate;

            return responseDto;
        }

        private static UfoLicenseResponseDto ProcessResponse(Stream responseStream)
        {
            using (var responseReader = new StreamReader(responseStream))
            {
                return JsonUtility.FromJson<UfoLicenseResponseDto>(responseReader.ReadToEnd());
            }
        }

        private HttpWebRequest SetupRequest(UfoLicenseRequestDto requestDto)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(mUfoLicenseRequestUrl);

            webRequest.ContentType = "application/json";
            webRequest.Method = "POST";
            // The token is sent as the Authorization header value exactly as it was given.
            webRequest.Headers.Add(HttpRequestHeader.Authorization, mAuthToken);
            webRequest.Timeout = mTimeoutMilliseconds;

            // The JSON body is fully written before the request is returned, so the caller only
            // needs to fetch the response.
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                streamWriter.Write(JsonUtility.ToJson(requestDto));
                streamWriter.Flush();
                streamWriter.Close();
            }

            return webRequest;
        }

        private static bool OnValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // The connection is accepted only when no SSL policy error is reported.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
