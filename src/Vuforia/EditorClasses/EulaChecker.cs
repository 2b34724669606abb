/*
 * Runs a callback only after EULA acceptance. If the current version is already accepted, it sets
 * the accepted flag and runs the callback at once. Otherwise it shows a popup: accepting records
 * the current version and then runs the callback, and declining turns the platform setting off for
 * each supported build target group.
 */
using System;

namespace Vuforia.EditorClasses
{
    static class EulaChecker
    {
        public static void CheckEula(Action onEulaAccepted)
        {
            var eulaVersioningUtility = EulaVersioningUtility.CreateDefaultEulEulaVersioningUtility();
            if (!eulaVersioningUtility.HasUserAcceptedCurrentVersionEula())
            {
                EulaPopup.ShowPopup(() => OnAcceptAgreement(eulaVersioningUtility, onEulaAccepted), OnDeclineAgreement);
            }
            else
            {
                VuforiaUtilities.SetEulaAcceptedFlag();
                onEulaAccepted();
            }
        }

        static void OnAcceptAgreement(EulaVersioningUtility eulaVersioningUtility, Action onEulaAccepted)
        {
            eulaVersioningUtility.AcceptCurrentVuforiaVersion();
            onEulaAccepted();
        }

        static void OnDeclineAgreement()
        {
            foreach (var buildTargetGroup in VuforiaUtilities.GetVuforiaSupportedBuildTargetGroups())
            {
                UnityEditor.PlayerSettings.SetPlatformVuforiaEnabled(buildTargetGroup, false);
            }
        }
    }
}
