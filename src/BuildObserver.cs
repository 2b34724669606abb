/*
 * Runs before every player build and performs five steps in fixed order: validates the video
 * background configuration against defaults, checks player settings, migrates the configuration,
 * updates the stored version and records EULA acceptance in the configuration.
 */
using Vuforia;
using Vuforia.EditorClasses;
using UnityEditor.Build;
using UnityEditor.Build.Reporting;

class BuildObserver : IPreprocessBuildWithReport
{
    public int callbackOrder
    {
        // Order 0 among build preprocessors.
        get { return 0; }
    }

    public void OnPreprocessBuild(BuildReport report)
    {
        ValidateVuforiaConfiguration();
        ValidatePlayerSettings();
        MigrateVuforiaConfiguration();
        UpdateVuforiaVersion();
        CheckAndSetEulaAccepted();
    }

    void ValidateVuforiaConfiguration()
    {
        new VideoBackgroundConfigValidator(
                VuforiaConfigurationEditor.LoadConfigurationObject().VideoBackground,
                new VideoBackgroundDefaultProvider())
            .ValidateAll();
    }

    static void ValidatePlayerSettings()
    {
        // Player settings are only checked when Vuforia is active and its EULA accepted; found
        // issues are logged at high severity.
        if (!VuforiaUtilities.IsVuforiaActiveAndEULAAccepted())
        {
            return;
        }
        PlayerSettingsValidator.ValidatePlayerSettings(false)
            .LogHighSeverity();
    }

    static void MigrateVuforiaConfiguration()
    {
        new MigrateVuforiaConfigurationTask().Execute();
    }

    static void UpdateVuforiaVersion()
    {
        new UpdateVersionTask().Execute();
    }

    static void CheckAndSetEulaAccepted()
    {
        // EULA acceptance is written to the configuration only when Vuforia is enabled in player
        // settings.
        if (!VuforiaUtilities.IsVuforiaEnabledInPlayerSettings())
        {
            return;
        }

        new SetEulaAcceptedInConfigTask().Execute();
    }
}
