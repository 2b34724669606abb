using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace PRIDALIN
{
    /// <summary>
    /// Sends the SDK's signed requests to the server and hands the response text to a handler
    /// </summary>
    public class NetworkService
    {
        private const string uidKey = "X-TT-UID";
        private const string signatureKey = "X-TT-Signature";

        /// <summary>
        /// SHA-256 of the text, as lowercase hex
        /// </summary>
        public static string Hash(string text)
        {
            // The text is UTF-8 encoded before hashing, and the result is always 64 lowercase hex
            // characters.
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Signed POST of the parameters as JSON
        /// </summary>
        /// <param name="handler">Gets the response text when the request succeeds</param>
        public IEnumerator PerformSignedRequest(string url, Dictionary<string, object> parameters, Action<string> handler)
        {
            // No extra headers are sent, so the signature covers only the method, path and body,
            // followed by an empty header block.
            return PerformRequest(url, TTMethod.POST, JsonConvert.SerializeObject(parameters), new Dictionary<string, string>(), handler);
        }

        /// <summary>
        /// Signed request that carries the user's uid beside the given headers; a GET sends no body
        /// </summary>
        /// <param name="mono">MonoBehavior the caller started the request on</param>
        /// <param name="handler">Gets the response text when the request succeeds</param>
        /// <param name="flag">Passed on by the callers; no behaviour rests on it</param>
        public IEnumerator PerformAuthorizedSignedRequest(MonoBehaviour mono, string url, string uid, Dictionary<string, object> body,
            Dictionary<string, string> headers, Action<string> handler, TTMethod method, bool flag)
        {
            // This copies the caller's headers, so their dictionary is never changed. If headers
            // already holds X-TT-UID, this Add throws.
            var signedHeaders = new Dictionary<string, string>(headers) { { uidKey, uid } };
            // A GET sends an empty body, which PerformRequest reads as "no upload". The same empty
            // string is signed.
            var text = method == TTMethod.GET ? string.Empty : JsonConvert.SerializeObject(body);
            return PerformRequest(url, method, text, signedHeaders, handler);
        }

        private IEnumerator PerformRequest(string url, TTMethod method, string body, Dictionary<string, string> headers, Action<string> handler)
        {
            // An empty body means no upload handler and no Content-Type header.
            var uploadHandler = body == string.Empty ? null : new UploadHandlerRaw(Encoding.UTF8.GetBytes(body));
            using (var request = new UnityWebRequest(url, method.ToString(), new DownloadHandlerBuffer(), uploadHandler))
            {
                foreach (var header in headers)
                {
                    request.SetRequestHeader(header.Key, header.Value);
                }
                if (uploadHandler != null)
                {
                    request.SetRequestHeader("Content-Type", "application/json");
                }
                // Only the headers passed in are signed; Content-Type and the signature header are
                // not. A relative url makes new Uri throw.
                request.SetRequestHeader(signatureKey, Signature(method, new Uri(url).PathAndQuery, body, headers));

                yield return request.SendWebRequest();

                // On failure the handler is never called, so a caller waiting on it gets no
                // completion.
                if (request.result != UnityWebRequest.Result.Success)
                {
                    UnityEngine.Debug.LogError("TTSDKNetworkService - " + method + " " + url + " - " + request.error + " " + request.downloadHandler.text);
                    yield break;
                }
                handler(request.downloadHandler.text);
            }
        }

        /// <summary>
        /// Hash of the method, path, body and the signed headers as lowercase "name:value" lines in ordinal order
        /// </summary>
        private static string Signature(TTMethod method, string path, string body, Dictionary<string, string> headers)
        {
            // Lowercasing the names and sorting ordinally means insertion order never changes the
            // signature. For example, {"X-TT-UID":"u1","X-TT-Tag-Type":"slix"} gives
            // "x-tt-tag-type:slix\nx-tt-uid:u1".
            var lines = headers.Select(header => header.Key.ToLowerInvariant() + ":" + header.Value).OrderBy(line => line, StringComparer.Ordinal);
            // For a GET this is "GET\n/product/abc\n\n" followed by the header lines. The empty
            // body leaves a blank line.
            return Hash(method + "\n" + path + "\n" + body + "\n" + string.Join("\n", lines));
        }
    }
}
