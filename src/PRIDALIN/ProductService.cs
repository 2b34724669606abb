/*
 * Builds the headers for a GET of one product by identifier and starts that request as a coroutine
 * on the caller's MonoBehaviour through NetworkService's authorized signed request. The headers
 * carry GPS coordinates, a Unix timestamp in seconds, tamper flags derived from the lock type and
 * a tag type inferred from the identifier. The response is only logged before the completion
 * callback runs.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace PRIDALIN
{ 
    /// <summary>
    /// Service fucntions and delegates related to the product endpoint
    /// </summary>
    public class ProductService
    {
        private NetworkService networkService;

        public ProductService() {
            networkService = new NetworkService();
        }

        /// <summary>
        /// GET request to get the Product for the given identifier
        /// </summary>
        /// <param name="mono">MonoBehavior to use for StartCourutine</param>
        /// <param name="identifier">Product unique ID</param>
        /// <param name="completion">Completion handler to use for reponse</param>
        public void GetProduct(MonoBehaviour mono, string uid, LocationInfo gpsData, string identifier, TTLockType lockType, Action completion)
        {
            var url = Endpoint.Product(identifier);
            UnityEngine.Debug.Log("TTSDKPRoductService - GetProduct - identifier: " + identifier + " lockType: " + lockType);
            var requestHeaders = new Dictionary<string, string>();
             
            //Latitude
            if (Math.Abs(gpsData.latitude) > 0) {
                // Any nonzero latitude is sent as its ToString text; zero, and NaN because the
                // comparison is false, send the literal "0".
                requestHeaders.Add(HeaderKeys.latitude, gpsData.latitude.ToString());
            } else {
                requestHeaders.Add(HeaderKeys.latitude, "0");
            }

            //Longitude
            if (Math.Abs(gpsData.longitude) > 0) {
                requestHeaders.Add(HeaderKeys.longitude, gpsData.longitude.ToString());
            } else {
                requestHeaders.Add(HeaderKeys.longitude, "0");
            }

            //TS
            var timestamp = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
            // Whole seconds since 1970-01-01, with the fraction truncated by the int cast.
            var tsInteger = (int)timestamp.TotalSeconds;
            requestHeaders.Add(HeaderKeys.userTS, tsInteger.ToString());

            // undefined gives capable false and tampered false; locked gives true and false;
            // unlocked gives true and true.
            requestHeaders.Add(HeaderKeys.tamperCapable, lockType == TTLockType.undefined ? "false" : "true");
            requestHeaders.Add(HeaderKeys.tamperedState, lockType == TTLockType.unlocked ? "true" : "false");
            requestHeaders.Add(HeaderKeys.magickStick, "<MAGICK_STICK_SECRET>");
            var tagType = "slix";
            // An identifier with exactly one 'x', such as "04ABx12", splits into two parts and
            // gives ntag213; none or several give ntag213tt.
            var components = identifier.Split('x');
            if (components.Length == 2) {
                tagType = "ntag213";
            } else {
                tagType = "ntag213tt";
            }
            requestHeaders.Add(HeaderKeys.tagType, tagType);

            // The GET carries no body fields; all data travels in the headers.
            var body = new Dictionary<string, object>();
            // The coroutine runs on mono, so that object must stay active until the response
            // arrives.
            mono.StartCoroutine(
                    networkService.PerformAuthorizedSignedRequest(mono, url, uid,
                        body,
                        requestHeaders,
                        json => HandleProduct(json, completion), TTMethod.GET, false));
        }

        private void HandleProduct(string json, Action completion)
        {
            UnityEngine.Debug.Log("TTSDKPRoductService - HandleProduct - product: " + json);
            // The product JSON is not passed on, so callers learn only that the request finished.
            completion();
        }
    }

}
