/*
 * Validates player settings and logs the result through LogLowSeverity, but only once the plugin
 * is active and the EULA accepted.
 */
namespace Vuforia.EditorClasses
{
    class CheckPlayerSettingsTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            if (!VuforiaUtilities.IsVuforiaActiveAndEULAAccepted())
                return;

            PlayerSettingsValidator.ValidatePlayerSettings(true).LogLowSeverity();
        }
    }
}
