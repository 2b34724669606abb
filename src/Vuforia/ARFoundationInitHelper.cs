using System;
using System.Collections;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This wrapper is used to detect whether ARFoundation is available for use on a device.
    /// When it is available, the helper also waits for the camera to be ready before reporting the result.
    /// </summary>
    internal class ARFoundationInitHelper : MonoBehaviour
    {
        /// <summary>
        /// Runs as a coroutine on this component, so destroying or deactivating its GameObject
        /// before the check ends means onComplete is never called.
        /// </summary>
        public void CheckAvailability(Action<bool> onComplete)
        {
            StartCoroutine(Check(onComplete));
        }

        IEnumerator Check(Action<bool> onComplete)
        {
            // waiting for the whole checking to finish
            yield return UnityARFoundationFacade.Instance.CheckAvailability();
            // get the result of check
            bool isReady = UnityARFoundationFacade.Instance.IsARFoundationReady();
            if (isReady)
            {
                // Only wait for the camera when ARFoundation is usable; otherwise false is
                // reported at once.
                yield return UnityARFoundationFacade.Instance.WaitCameraForReady();
            }
            // done, call callback
            onComplete.Invoke(isReady);
        }
    }
}
