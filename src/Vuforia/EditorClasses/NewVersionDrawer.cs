/*
 * Draws upgrade notices for Vuforia Engine inside editor views once an asynchronous version lookup
 * has delivered data. LookupVersion must run first, and its callback stores the result. Until
 * then, or when the lookup reports no upgrade, nothing is drawn. The component view shows a single
 * download link. The configuration view shows a warning box with optional upgrade text, then
 * download and learn-more links.
 */
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary> Handles drawing the help box and links for upgrading Vuforia Engine. </summary>
    class NewVersionDrawer
    {
        const string HELP_MESSAGE = "A new Vuforia Engine version is available: {0}";
        const string DOWNLOAD_LINK_TEXT = "Download Vuforia Engine {0}";
        const string LEARN_MORE_LINK_TEXT = "Learn More";
        const string DOWNLOAD_NEW_VUFORIA_VERSION_MESSAGE = "Download new Vuforia Engine version: {0}";
        VersionLookupData mVersionLookupData;
        public void LookupVersion()
        {
            VersionLookupService.Instance.LookupVersion(OnLookupComplete);
        }

        /// <summary>
        /// Runs when the lookup service completes; a null result replaces any earlier data, which
        /// hides the notices again.
        /// </summary>
        void OnLookupComplete(VersionLookupData versionData)
        {
            mVersionLookupData = versionData;
        }

        public void DrawForComponent()
        {
            if (mVersionLookupData == null)
                return;
            if (InternalGUIMethods.LinkLabel(string.Format(DOWNLOAD_NEW_VUFORIA_VERSION_MESSAGE, mVersionLookupData.Version)))
                Application.OpenURL(mVersionLookupData.URL);
            EditorGUILayout.Space();
        }

        public void DrawForConfiguration()
        {
            if (mVersionLookupData == null)
                return;
            string helpMessage = string.Format(HELP_MESSAGE, mVersionLookupData.Version);
            // The server's upgrade text is appended on its own line only when it was sent.
            if (mVersionLookupData.UpgradeMessage != null)
            {
                helpMessage = string.Format("{0}\n{1}", helpMessage, mVersionLookupData.UpgradeMessage);
            }
            EditorGUILayout.HelpBox(helpMessage, MessageType.Warning, true);
            if (InternalGUIMethods.LinkLabel(string.Format(DOWNLOAD_LINK_TEXT, mVersionLookupData.Version)))
                Application.OpenURL(mVersionLookupData.URL);
            if (InternalGUIMethods.LinkLabel(LEARN_MORE_LINK_TEXT))
                Application.OpenURL(
                    "https://docs.example/partner/unity/uif/ReleaseNotes");
        }
    }
}
