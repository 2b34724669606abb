/*
 * When the plugin is active and the EULA accepted, builds a license manager from concrete
 * collaborators and starts an asynchronous license update; the manager is disposed from the
 * update's completion callback.
 */
namespace Vuforia.EditorClasses
{
    class UpdateUfoLicensesTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            if (!VuforiaUtilities.IsVuforiaActiveAndEULAAccepted())
            {
                return;
            }

            UpdateUfoLicenses();
        }

        static void UpdateUfoLicenses()
        {
            var vuforiaConfiguration = VuforiaConfigurationEditor.LoadConfigurationObject();

            const string authToken = "Token <AUTH_TOKEN>";
            // 30000 ms is 30 seconds, the same value as HttpCommunication's default.
            const int timeoutMilisecond = 30000;
            const string backendUrl = "https://license-service.example/v2/api/ufo";

            var httpCommunication =
                new HttpCommunication<UfoLicenseResponseDto>(backendUrl, authToken, timeoutMilisecond);

            var ufoLicenseManager = new UfoLicenseManager(new HttpWebRequestFactory(new MachineIdProvider()),
                httpCommunication,
                new LicenseDataProvider(new InstallationKeyStore(), vuforiaConfiguration),
                new WorkerToMainScheduler());

            // The lambda captures the manager so that it can be disposed, which detaches the
            // scheduler from editor updates, when the update reports completion.
            ufoLicenseManager
                .UpdateLicensesAsync(() => { ufoLicenseManager.Dispose(); });
        }
    }
}
