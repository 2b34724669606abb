/*
 * Helpers for telling edit mode from play mode and for reading a clock in seconds in either mode.
 */
using UnityEngine;

namespace Vuforia
{
    internal static class PCRuntimeUtility
    {
        /// <summary>
        /// True whenever the application is not playing, not merely when running in the editor.
        /// </summary>
        internal static bool IsEditor()
        {
            return !Application.isPlaying;
        }

        internal static double GetCurrentTime()
        {
            if (Application.isEditor)
            {
                if (!Application.isPlaying) // In edit mode.
                {
                    return PlayModeEditorUtility.Instance.GetTimeSinceEditorStartUp();
                }

                return Time.realtimeSinceStartup;
            }

            return Time.realtimeSinceStartup;
        }
    }
}
