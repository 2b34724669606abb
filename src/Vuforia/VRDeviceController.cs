/*
 * Switches Unity's XR support on or off and decides whether XR head tracking drives a given
 * camera. Callers add or remove a name to ask for head poses to be held off, and each UpdateState
 * call applies the result to the camera it is given.
 */
using UnityEngine;
using UnityEngine.XR;
using System.Collections.Generic;
namespace Vuforia
{
    /// <summary>
    /// This Class controls the data flow for the integration of a VR device.
    /// </summary>
    public class VRDeviceController
    {
        public void EnableVRDevice()
        {
            if (!XRSettings.enabled)
            {
                XRSettings.enabled = true;
            }
        }

        public void DisableVRDevice()
        {
            if (XRSettings.enabled)
            {
                XRSettings.enabled = false;
            }
        }

        public void EnableHeadPoseUpdates(string requestingClass)
        {
            // Because the names form a set, one call clears a name however often it was added;
            // removing an absent name does nothing.
            mHeadPoseDisablingClasses.Remove(requestingClass);
        }

        public void DisableHeadPoseUpdates(string requestingClass)
        {
            mHeadPoseDisablingClasses.Add(requestingClass);
        }

        public void UpdateState(Camera camera)
        {
            if (XRSettings.enabled && camera != null)
            {
                // Check to see if we want to enable or disable pose updates for the provided camera
                if (mHeadPoseDisablingClasses.Count > 0)
                {
                    // This runs on every call while any name remains, and it clears the flag so
                    // tracking is switched back on once the set empties.
                    XRDevice.DisableAutoXRCameraTracking(camera, true);
                    mHeadPosesEnabledOnce = false;
                }
                else
                {
                    // The flag starts true, so tracking is re-enabled only after a call has
                    // disabled it, and only once.
                    if (!mHeadPosesEnabledOnce)
                    {
                        XRDevice.DisableAutoXRCameraTracking(camera, false);
                        mHeadPosesEnabledOnce = true;
                    }
                }
            }
        }

        protected HashSet<string> mHeadPoseDisablingClasses = new HashSet<string>();
        protected bool mHeadPosesEnabledOnce = true;
    }
}
