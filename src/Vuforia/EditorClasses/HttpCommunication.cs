/*
 * Posts a request object as JSON with an authorization header and a timeout, then parses the JSON
 * reply into a TResponseDto struct. Failures are caught and returned inside the HttpResponse
 * together with default or error-body content, so callers test its exception instead of catching
 * one. For the length of each call a certificate callback is attached to the process-wide
 * ServicePointManager.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    internal class HttpCommunication<TResponseDto> : IHttpCommunication<TResponseDto>
        where TResponseDto : struct
    {
        readonly string mAuthToken;
        readonly int mTimeoutMilliseconds;
        readonly string mRequestUrl;

        public HttpCommunication(string url, string authToken, int timeoutMilliseconds = 30000)
        {
            mRequestUrl = url;
            mAuthToken = authToken;
            mTimeoutMilliseconds = timeoutMilliseconds;
        }

        public HttpResponse<TResponseDto> RequestResponse(object requestDto)
        {
            // The callback is static on ServicePointManager, so while it is attached it also
            // decides certificate checks for other requests in the process.
            ServicePointManager.ServerCertificateValidationCallback += OnValidateServerCertificate;
            HttpResponse<TResponseDto> response;
            WebResponse webResponse = null;

            try
            {
                HttpWebRequest httpRequest = SetupRequest(requestDto);

                // Blocks until a reply arrives or the timeout passes; HTTP error statuses arrive
                // as a WebException.
                webResponse = httpRequest.GetResponse();

                Stream receiveStream = webResponse.GetResponseStream();

                TResponseDto content = ProcessResponse(receiveStream);

                response = new HttpResponse<TResponseDto>(content, null);
            }
            catch (WebException e)
            {
                TResponseDto content;

                // With no Response, as on a timeout or a refused connection, the content is left
                // at its defaults; otherwise the server's error body is parsed like a normal
                // reply.
                if (e.Response == null)
                {
                    content = new TResponseDto();
                }
                else
                {
                    Stream receiveStream = e.Response.GetResponseStream();

                    content = ProcessResponse(receiveStream);
                }

                response = new HttpResponse<TResponseDto>(content, e);
            }
            catch (Exception e)
            {
                // Any other failure, for example while writing the body, returns default content
                // together with the exception.
                TResponseDto content = new TResponseDto();
                response = new HttpResponse<TResponseDto>(content, e);
            }

            // webResponse is still null when GetResponse threw.
            webResponse?.Close();

            // Restore the default accepter
            ServicePointManager.ServerCertificateValidationCallback -= OnValidateServerCertificate;

            return response;
        }

        static TResponseDto ProcessResponse(Stream responseStream)
        {
            using (var readStream = new StreamReader(responseStream))
            {
                // JsonUtility matches JSON keys to public field names, and fields missing from the
                // reply keep their default values.
                return JsonUtility.FromJson<TResponseDto>(readStream.ReadToEnd());
            }
        }

        HttpWebRequest SetupRequest(object requestDto)
        {
            string requestJson = JsonUtility.ToJson(requestDto);

            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(mRequestUrl);
            httpRequest.ContentType = "application/json";
            httpRequest.Method = "POST";
            httpRequest.Headers.Add(HttpRequestHeader.Authorization, mAuthToken);
            httpRequest.Timeout = mTimeoutMilliseconds;

            using (var writeStream = new StreamWriter(httpRequest.GetRequestStream()))
            {
                writeStream.Write(requestJson);
                writeStream.Flush();
                writeStream.Close();
            }

            return httpRequest;
        }

        static bool OnValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Accepts the certificate only when no SSL policy error was reported.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
