/*
 * When the active build target changes, re-checks player settings and logs issues at low severity,
 * but only when Vuforia is active and its EULA accepted.
 */
using Vuforia.EditorClasses;
using UnityEditor;
using UnityEditor.Build;

public class PlatformChangeObserver : IActiveBuildTargetChanged
{
    public int callbackOrder
    {
        get { return 0; }
    }

    public void OnActiveBuildTargetChanged(BuildTarget previousTarget, BuildTarget newTarget)
    {
        if (!VuforiaUtilities.IsVuforiaActiveAndEULAAccepted())
        {
            return;
        }

        PlayerSettingsValidator.ValidatePlayerSettings(false)
            .LogLowSeverity();
    }
}
