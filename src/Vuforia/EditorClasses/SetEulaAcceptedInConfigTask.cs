/*
 * Checks whether the current EULA version has been accepted and, if it has not, logs an error
 * naming the Help menu entry for accepting it; it changes no state.
 */
using UnityEngine;

namespace Vuforia.EditorClasses
{
    class SetEulaAcceptedInConfigTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            var eulaVersioningUtility = EulaVersioningUtility.CreateDefaultEulEulaVersioningUtility();
            if (!eulaVersioningUtility.HasUserAcceptedCurrentVersionEula())
            {
                Debug.LogError($"Vuforia Engine will not initialize. " +
                               $"You need to accept the Vuforia Developer Agreement from " +
                               $"\"Help -> Vuforia Engine -> Show Developer Agreement\".");
            }
        }
    }
}
