/*
 * Checks whether a newer Vuforia Engine version exists and hands the result to a callback. The
 * request payload is built first. The HTTP call is passed to a scheduler, and its response is
 * cached and turned into upgrade data. The callback gets null when no upgrade is reported or the
 * call failed. A later call reuses the cached response only if it succeeded, so a failed lookup is
 * sent again. The shared instance is created lazily and uses the override URL and token only if
 * they were set before first use.
 */
using System;

namespace Vuforia.EditorClasses
{
    /// <summary> 
    /// The VersionLookupService handles communication with the Vuforia Engine web API.
    /// Getting the version is a two-step process, each one corresponding to Unity main thread (for
    /// connecting to the webserver) and one worker thread (waiting for the response).
    /// </summary>
    class VersionLookupService : IVersionLookupService
    {
        const string RESULT_CODE_SUCCESS = "Success";
        static string sOverrideLookupURL = string.Empty;
        static string sOverrideAuthToken = string.Empty;

        readonly IHttpWebRequestFactory mRequestFactory;
        readonly IHttpCommunication<LookupResponseDTO> mHttpCommunication;
        readonly IBasicThreadScheduler mBasicThreadScheduler;

        HttpResponse<LookupResponseDTO> mCachedLookupResponse;

        static IVersionLookupService sInstance;
        /// <summary>
        /// Built on first access; overrides set after that do not change the existing instance.
        /// </summary>
        public static IVersionLookupService Instance => sInstance ?? (sInstance = CreateLookupService());

        static VersionLookupService CreateLookupService()
        {
            string url = "https://versions.example/v2/api/versionregistry/lookup";
            if (sOverrideLookupURL != string.Empty) {
                url = sOverrideLookupURL;
            }
            string token = "Token YOUR_AUTH_TOKEN";
            if (sOverrideAuthToken != string.Empty) {
                token = sOverrideAuthToken;
            }
            return new VersionLookupService(new HttpCommunication<LookupResponseDTO>(url, token, 30000), new HttpWebRequestFactory(new MachineIdProvider()), new WorkerToMainScheduler());
        }

        public VersionLookupService(IHttpCommunication<LookupResponseDTO> communication, IHttpWebRequestFactory requestFactory, IBasicThreadScheduler threadScheduler)
        {
            mBasicThreadScheduler = threadScheduler;
            mHttpCommunication = communication;
            mRequestFactory = requestFactory;
        }

        public void LookupVersion(Action<VersionLookupData> onComplete)
        {
            var request = mRequestFactory.CreateVersionLookupRequest();
            if (request == null)
            {
                onComplete(null);
                return;
            }
            if (!HasCachedLookupResponse())
            {
                // The scheduler runs the request function and passes its response to the second
                // function; that response is cached even when it failed, but
                // HasCachedLookupResponse ignores failed ones.
                mBasicThreadScheduler.Schedule(() => mHttpCommunication.RequestResponse(request), r =>
                    {
                        mCachedLookupResponse = r;
                        ProcessResponse(r, onComplete);
                    }
                );
            }
            else
            {
                // A cached success is processed again without a network call, so later callers get
                // the same answer.
                ProcessResponse(mCachedLookupResponse, onComplete);
            }
        }
        
        /// <summary>
        /// Overrides the target URL and auth token of the version lookup service.
        /// </summary>
        /// <param name="lookupURL">The URL for the service to test against.</param>
        /// <param name="authToken">The auth token for the lookup service.</param>
        public static void SetOverrideURL(string lookupURL, string authToken)
        {
            sOverrideLookupURL = lookupURL;
            sOverrideAuthToken = authToken;
        }

        void ProcessResponse(HttpResponse<LookupResponseDTO> httpResponse, Action<VersionLookupData> onComplete)
        {
            VersionLookupData versionLookupData = null;
            // Upgrade data is produced only when the result code is a success, an upgrade is
            // flagged and there is no exception; any other response passes null to the callback.
            if (httpResponse.Content.result_code == RESULT_CODE_SUCCESS
                && httpResponse.Content.upgrade_available
                && httpResponse.Exception == null)
            {
                versionLookupData = new VersionLookupData(
                    httpResponse.Content.installer_url, 
                    httpResponse.Content.latest_version, 
                    httpResponse.Content.upgrade_message);
            }
            onComplete(versionLookupData);
        }
        
        bool HasCachedLookupResponse()
        {
            // A response with an exception or a non-success code does not count as cached, so the
            // next lookup sends a new request.
            return mCachedLookupResponse != null
                   && mCachedLookupResponse.Exception == null
                   && mCachedLookupResponse.Content.result_code == RESULT_CODE_SUCCESS;
        }
    }
}
