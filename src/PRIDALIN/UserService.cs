/*
 * Keeps an SDK user id in PlayerPrefs and registers one when none is stored. Registration hashes a
 * fresh GUID, posts it as a signed request in a coroutine, and stores the uid the response
 * returns. UID() reads that stored value, so it stays empty until a response carrying a uid has
 * been handled.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Text;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIDALIN
{ 
    /// <summary>
    /// Service fucntions and delegates related to a User
    /// </summary>
    public class UserService
    {
        private const string sdkUIDKey = "sdk_uid";

        private NetworkService networkService;

        public UserService()
        {
            networkService = new NetworkService();
        }

        public string UID()
        {
            // GetString returns an empty string when the key has never been set.
            return PlayerPrefs.GetString(sdkUIDKey);
        }

        /// <summary>
        /// POST to register user if he hasn't yet been registered
        /// </summary>
        /// <param name="mono">MonoBehavior to use for StartCourutine</param>
        public void RegisterUserIfNeeded(MonoBehaviour mono)
        {
            if (HasUserID())
            {
                //Already registered
                return;
            }

            // The hashed GUID is only the value sent; the uid stored afterwards comes from the
            // response.
            var uidHashed = NetworkService.Hash(System.Guid.NewGuid().ToString());
            var parameters = new Dictionary<string, object>
            {
                { "uid", uidHashed }
            };

            // Calls made before the first response arrives each send their own registration.
            mono.StartCoroutine(
                    networkService.PerformSignedRequest(Endpoint.registerUID, 
                        parameters,
                        HandleRegisterUser));
        }

        private bool HasUserID()
        {
            var uID = UID();
            if (uID == string.Empty)
            {
                return false;
            }

            return true;
        }

        private void HandleRegisterUser(string json)
        {
            // Every value in the response must deserialize as a string.
            var responseObj = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (responseObj.ContainsKey("uid"))
            {
                PlayerPrefs.SetString(sdkUIDKey, responseObj["uid"]);
            }
            else
            {
                // Storing empty keeps HasUserID false, so the next RegisterUserIfNeeded call tries
                // again.
                PlayerPrefs.SetString(sdkUIDKey, String.Empty);
            }
        }
    }
}
