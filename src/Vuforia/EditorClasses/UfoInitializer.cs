/*
 * When the editor loads with Vuforia enabled, a single license refresh runs on the first editor
 * update, using a license manager built from the loaded configuration.
 */
using UnityEditor;

namespace Vuforia.EditorClasses
{
    [InitializeOnLoad]
    static class UfoInitializer
    {
        static UfoInitializer()
        {
            if (!VuforiaUtilities.IsVuforiaEnabledInPlayerSettings())
            {
                return;
            }
            EditorApplication.update += RunOnFirstEditorUpdate;
        }

        static void RunOnFirstEditorUpdate()
        {
            // Unsubscribing first keeps the refresh from repeating on every later editor tick.
            EditorApplication.update -= RunOnFirstEditorUpdate;
            UpdateUfoLicenses();
        }

        public static void UpdateUfoLicenses()
        {
            var vuforiaConfiguration = VuforiaConfigurationEditor.LoadConfigurationObject();
            var ufoLicenseComm = new HttpCommunication<UfoLicenseResponseDto>(
                // This is the default Endpoint for UFO licenses
                "https://accountmanager.example/v2/api/ufo",
                // This is the API Key for UFO access
                "Token YOUR_API_KEY",
                30000
            );
            var ufoLicenseManager = new UfoLicenseManager(
                new HttpWebRequestFactory(new MachineIdProvider()),
                ufoLicenseComm,
                new LicenseDataProvider(new InstallationKeyStore(), vuforiaConfiguration),
                new WorkerToMainScheduler()
            );
            // Disposal happens in the completion callback, so the manager lives until the
            // asynchronous update finishes.
            ufoLicenseManager.UpdateLicensesAsync(() => ufoLicenseManager.Dispose());
        }
    }
}
