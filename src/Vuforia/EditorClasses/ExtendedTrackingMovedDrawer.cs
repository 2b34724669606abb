/*
 * Draws a warning help box that points extended tracking users to device tracking. Below it is a
 * link label that, when clicked, opens the configuration editor on the DeviceTracker section,
 * followed by spacing.
 */
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary> Handles drawing the help box for extended tracking. </summary>
    class ExtendedTrackingMovedDrawer
    {
        const string XT_MOVED_MESSAGE = "For extended tracking capabilities please use the DeviceTracker.";
        const string DT_SETTINGS_LINK = "DeviceTracker Settings";

        public static void Draw()
        {
            EditorGUILayout.HelpBox(
                XT_MOVED_MESSAGE,
                MessageType.Warning);

            if (InternalGUIMethods.LinkLabel(DT_SETTINGS_LINK))
                VuforiaConfigurationEditor.ShowSection<DeviceTrackerEditor>();
            EditorGUILayout.Space();
        }
    }
}
