/*
 * When Vuforia is enabled in player settings, checks whether the current EULA version was
 * accepted, then either shows an accept/decline popup or sets the accepted flag directly;
 * accepting records the version, runs the license update task and reloads the configuration
 * object.
 */
namespace Vuforia.EditorClasses
{
    internal class UpdateEulaTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            var eulaVersioningUtility = EulaVersioningUtility.CreateDefaultEulEulaVersioningUtility();
            if (VuforiaUtilities.IsVuforiaEnabledInPlayerSettings())
            {
                if (!eulaVersioningUtility.HasUserAcceptedCurrentVersionEula())
                {
                    // The lambda captures the same utility instance that was checked, for the
                    // accept callback to use.
                    EulaPopup.ShowPopup(
                        () => OnAcceptAgreement(eulaVersioningUtility),
                        OnDeclineAgreement
                    );
                }
                else
                {
                    VuforiaUtilities.SetEulaAcceptedFlag();
                }
            }
        }

        static void OnAcceptAgreement(EulaVersioningUtility eulaVersioningUtility)
        {
            eulaVersioningUtility.AcceptCurrentVuforiaVersion();
            new UpdateUfoLicensesTask().Execute();
            VuforiaConfigurationEditor.LoadConfigurationObject();
        }

        /// <summary>
        /// Declining records nothing and leaves the accepted flag unset.
        /// </summary>
        static void OnDeclineAgreement()
        {
        }
    }
}
