/*
 * Runs a version lookup and reports the outcome in a modal editor dialog. A non-null result opens
 * a dialog with the new version, any upgrade text and a download button that opens the installer
 * URL. A null result shows the up-to-date message. The service also returns null when the request
 * could not be built or the response failed, so those cases show that message as well.
 */
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary> Shows a popup for a new Vuforia Engine version from the menu system. </summary>
    class NewVersionPopup
    {
        const string DIALOG_TITLE = "Vuforia Engine Update Check";
        const string NEW_VERSION_AVAILABLE_TEXT = "A new version of Vuforia Engine is available: {0}";
        const string UP_TO_DATE_TEXT = "Your version of Vuforia Engine is up to date";
        const string DOWNLOAD_BUTTON_MESSAGE = "Download Vuforia Engine {0}";
        const string CLOSE_BUTTON_MESSAGE = "Close";

        public void LookupVersion()
        {
            VersionLookupService.Instance.LookupVersion(OnLookupComplete);
        }

        void OnLookupComplete(VersionLookupData versionLookupData)
        {
            if (versionLookupData != null)
            {
                ShowNewVersionAvailablePopup(versionLookupData);
            }
            else
            {
                ShowUpToDatePopup();
            }
        }

        static void ShowUpToDatePopup()
        {
            EditorUtility.DisplayDialog(DIALOG_TITLE, UP_TO_DATE_TEXT, CLOSE_BUTTON_MESSAGE);
        }

        static void ShowNewVersionAvailablePopup(
            VersionLookupData versionLookupData)
        {
            string message = CreateMessage(versionLookupData);
            // DisplayDialog returns true only when the first, download button is pressed; choosing
            // Close leaves the browser unopened.
            if (EditorUtility.DisplayDialog(DIALOG_TITLE, message, string.Format(DOWNLOAD_BUTTON_MESSAGE, versionLookupData.Version), CLOSE_BUTTON_MESSAGE))
            {
                Application.OpenURL(versionLookupData.URL);
            }
        }

        static string CreateMessage(VersionLookupData versionLookupData)
        {
            var description = string.Format(NEW_VERSION_AVAILABLE_TEXT, versionLookupData.Version);
            if (versionLookupData.UpgradeMessage != null)
            {
                // A blank line separates the version notice from the server's upgrade text.
                description = string.Format("{0}\n\n{1}", description, versionLookupData.UpgradeMessage);
            }
            return description;
        }
    }
}
