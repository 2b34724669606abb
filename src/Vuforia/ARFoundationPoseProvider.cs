/*
 * Keeps the latest AR Foundation device pose, adjusted for the current screen orientation. Each
 * pose event from the facade builds a new DevicePose from the transform, the rotation that matches
 * Screen.orientation and the event timestamp. GetDevicePose returns that last value, which the
 * controller reads every frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    internal class ARFoundationPoseProvider : IDevicePoseProvider
    {
        /// <summary>
        /// These are rotations about the view axis: identity for LandscapeLeft, 180° for
        /// LandscapeRight, and 90° and -90° for the two portrait orientations.
        /// </summary>
        readonly Dictionary<ScreenOrientation, Matrix4x4> mOrientationAdjuster =
            new Dictionary<ScreenOrientation, Matrix4x4>()
            {
                {ScreenOrientation.LandscapeLeft, Matrix4x4.identity},
                {
                    ScreenOrientation.LandscapeRight,
                    Matrix4x4.Rotate(Quaternion.AngleAxis(-180, Vector3.forward))
                },
                {ScreenOrientation.Portrait, Matrix4x4.Rotate(Quaternion.AngleAxis(90, Vector3.forward))},
                {ScreenOrientation.PortraitUpsideDown, Matrix4x4.Rotate(Quaternion.AngleAxis(-90, Vector3.forward))}
            };

        public ARFoundationPoseProvider(
            IUnityARFoundationFacade unityARFoundationFacade)
        {
            mUnityARFoundationFacade = unityARFoundationFacade;

            mUnityARFoundationFacade.ARFoundationPoseEvent += OnPoseUpdated;
        }

        ~ARFoundationPoseProvider()
        {
            mUnityARFoundationFacade.ARFoundationPoseEvent -= OnPoseUpdated;
        }

        public DevicePose GetDevicePose()
        {
            return mPose;
        }

        void OnPoseUpdated(Transform poseTransform, long timestamp)
        {
            // The dictionary indexer throws KeyNotFoundException for any orientation not in the
            // map above.
            mPose = new DevicePose(poseTransform, mOrientationAdjuster[Screen.orientation]);
            // The signed event timestamp is cast to the pose's unsigned Timestamp.
            mPose.Timestamp = (ulong)timestamp;
        }

        readonly IUnityARFoundationFacade mUnityARFoundationFacade;

        DevicePose mPose;
    }
}
