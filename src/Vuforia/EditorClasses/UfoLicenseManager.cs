/*
 * Fetches missing installation and project license keys from a license service, unless a
 * commercial license is already configured. UpdateLicensesAsync starts one background request for
 * each missing key through the thread scheduler. The scheduler's result callbacks store the
 * returned keys through the license data provider. A CommunicationCompletionObserver, built with
 * the names INSTALLATION and PROJECT and with onComplete, gets each name marked finished on every
 * path: skipped, failed or succeeded.
 */
using System;
using System.Collections.Generic;

namespace Vuforia.EditorClasses
{
    internal class UfoLicenseManager : IDisposable
    {
        readonly IHttpCommunication<UfoLicenseResponseDto> mHttpCommunication;
        readonly ILicenseDataProvider mLicenseDataProvider;
        readonly IBasicThreadScheduler mBasicThreadScheduler;
        IHttpWebRequestFactory mHttpWebRequestFactory;

        public UfoLicenseManager(IHttpWebRequestFactory requestFactory,
                                 IHttpCommunication<UfoLicenseResponseDto> httpCommunication,
                                 ILicenseDataProvider licenseDataProvider,
                                 IBasicThreadScheduler basicThreadScheduler)
        {
            mHttpWebRequestFactory = requestFactory;
            mLicenseDataProvider = licenseDataProvider;
            mHttpCommunication = httpCommunication;
            mBasicThreadScheduler = basicThreadScheduler;
        }

        /// <summary>
        /// Each of these properties re-reads the provider on every access, so a key stored by a
        /// response handler is visible to later checks.
        /// </summary>
        bool CommercialKeyExists => !string.IsNullOrEmpty(mLicenseDataProvider.GetCommercialLicense());

        bool InstallationKeyExists => !string.IsNullOrEmpty(mLicenseDataProvider.GetUfoInstallationLicense());

        bool ProjectKeyExists => !string.IsNullOrEmpty(mLicenseDataProvider.GetUfoProjectLicense());

        public void UpdateLicensesAsync(Action onComplete)
        {
            // When a commercial key exists, the method returns without requesting anything and
            // without invoking onComplete.
            if (CommercialKeyExists)
            {
                return;
            }

            var communicationCompletionObserver =
                new CommunicationCompletionObserver(new HashSet<string>() { "INSTALLATION", "PROJECT" },
                    onComplete);

            // The two requests run independently. If the project request fails, the
            // installation-key fallback in ProcessProjectResponse applies only if an installation
            // key is already stored at that moment.
            UpdateInstallationLicense(communicationCompletionObserver);
            UpdateProjectLicense(communicationCompletionObserver);
        }

        void UpdateProjectLicense(CommunicationCompletionObserver completionObserver)
        {
            if (!ProjectKeyExists)
            {
                // Only RequestResponse runs on the worker; the handler runs where the scheduler
                // delivers it, which is the editor main thread for WorkerToMainScheduler.
                UfoLicenseRequestDto ufoLicenseRequestDto = mHttpWebRequestFactory.CreateProjectRequestDto();

                mBasicThreadScheduler.Schedule(
                    () => mHttpCommunication.RequestResponse(ufoLicenseRequestDto),
                    r => ProcessProjectResponse(r, completionObserver));
            }
            else
            {
                completionObserver.SetFinished("PROJECT");
            }
        }

        void UpdateInstallationLicense(CommunicationCompletionObserver completionObserver)
        {
            if (!InstallationKeyExists)
            {
                UfoLicenseRequestDto ufoLicenseRequestDto = mHttpWebRequestFactory.CreateInstallationRequestDto();

                mBasicThreadScheduler.Schedule(
                    () => mHttpCommunication.RequestResponse(ufoLicenseRequestDto),
                    r => ProcessInstallationResponse(r, completionObserver));
            }
            else
            {
                completionObserver.SetFinished("INSTALLATION");
            }
        }

        void ProcessInstallationResponse(HttpResponse<UfoLicenseResponseDto> response, CommunicationCompletionObserver completionObserver)
        {
            // On failure no key is stored, but INSTALLATION is still marked finished, as on every
            // other path.
            if (response.Exception != null)
            {
                completionObserver.SetFinished("INSTALLATION");
                return;
            }

            mLicenseDataProvider.StoreUfoInstallationKey(response.Content.license_key);
            completionObserver.SetFinished("INSTALLATION");
        }

        void ProcessProjectResponse(HttpResponse<UfoLicenseResponseDto> response, CommunicationCompletionObserver completionObserver)
        {
            if (response.Exception != null)
            {
                // If the project request failed, an existing installation key is reused as the
                // project license, passed with false, whereas a fetched project key is passed with
                // true.
                if (InstallationKeyExists)
                {
                    mLicenseDataProvider
                        .SetUfoProjectLicense(mLicenseDataProvider.GetUfoInstallationLicense(), false);
                }

                completionObserver.SetFinished("PROJECT");
                return;
            }

            mLicenseDataProvider.SetUfoProjectLicense(response.Content.license_key, true);
            completionObserver.SetFinished("PROJECT");
        }

        public void Dispose()
        {
            // For WorkerToMainScheduler this detaches it from editor updates, so callbacks still
            // in its queue are not run.
            mBasicThreadScheduler.Dispose();
        }
    }
}
