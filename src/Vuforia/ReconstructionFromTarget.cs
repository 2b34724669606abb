/*
 * Extends Reconstruction so that it starts from a cylinder, image or multi target, each paired
 * with an occluder box given by its min and max corners. An optional offset and rotation can also
 * be supplied for the occluder origin. GetInitializationTarget returns the target as a Trackable
 * and hands back the occluder data through out parameters.
 */
using UnityEngine;

namespace Vuforia
{
    public interface ReconstructionFromTarget : Reconstruction
    {
        bool SetInitializationTarget(CylinderTarget cylinderTarget, Vector3 occluderMin, Vector3 occluderMax);

        /// <summary>
        /// Same as the three-argument form, plus an offset and rotation for the occluder origin.
        /// </summary>
        bool SetInitializationTarget(
            CylinderTarget cylinderTarget, Vector3 occluderMin, Vector3 occluderMax, Vector3 offsetToOccluderOrigin,
            Quaternion rotationToOccluderOrigin);

        bool SetInitializationTarget(ImageTarget imageTarget, Vector3 occluderMin, Vector3 occluderMax);

        bool SetInitializationTarget(
            ImageTarget imageTarget, Vector3 occluderMin, Vector3 occluderMax, Vector3 offsetToOccluderOrigin,
            Quaternion rotationToOccluderOrigin);

        bool SetInitializationTarget(MultiTarget multiTarget, Vector3 occluderMin, Vector3 occluderMax);

        bool SetInitializationTarget(
            MultiTarget multiTarget, Vector3 occluderMin, Vector3 occluderMax, Vector3 offsetToOccluderOrigin,
            Quaternion rotationToOccluderOrigin);

        Trackable GetInitializationTarget(
            out Vector3 occluderMin, out Vector3 occluderMax);

        /// <summary>
        /// The longer form also returns the offset and rotation supplied by the five-argument
        /// setters.
        /// </summary>
        Trackable GetInitializationTarget(
            out Vector3 occluderMin, out Vector3 occluderMax, out Vector3 offsetToOccluderOrigin,
            out Quaternion rotationToOccluderOrigin);
    }
}
