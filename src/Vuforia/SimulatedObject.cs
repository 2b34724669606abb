/*
 * Wraps a simulator preview GameObject and decides whether the AR camera could detect it now.
 * Unless the preview is marked always visible, it must pass four checks in order, stopping at the
 * first failure: it must lie within the view distance, sit inside the screen in front of the
 * camera, be the first relevant hit on the physical layer, and be seen from an allowed angle.
 */
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    internal class SimulatedObject
    {
        SimulatedVisibilty mVisibilityAngle;
        GameObject mSimulatedObject;

        internal SimulatedObject(GameObject simObj, SimulatedVisibilty visibility)
        {
            mVisibilityAngle = visibility;
            mSimulatedObject = simObj;
        }

        internal Transform GetSimulatedObjectTransform()
        {
            // Unity's null check also covers a destroyed GameObject, which is how the pools spot
            // removed previews.
            return mSimulatedObject == null ? null : mSimulatedObject.transform;
        }

        internal bool Detectable(Camera arCamera, Vector3 cameraPosition, float viewDistance)
        {
            if (mVisibilityAngle == SimulatedVisibilty.AlwaysVisible)
            {
                return true;
            }

            if (arCamera == null)
            {
                return false;
            }

            return IsInVicinity(cameraPosition, viewDistance)
                   && IsVisibleInViewPort(arCamera)
                   && HasNothingInTheLineOfSight(cameraPosition, viewDistance)
                   && IsInAngleRestriction(cameraPosition);
        }

        bool IsInVicinity(Vector3 cameraPosition, float viewDistance)
        {
            return (mSimulatedObject.transform.position - cameraPosition).magnitude <= viewDistance;
        }

        bool IsVisibleInViewPort(Camera arCamera)
        {
            var screenPoint = arCamera.WorldToScreenPoint(mSimulatedObject.transform.position);
            // The strict bounds exclude points exactly on the screen edge; a z of zero or more
            // means the point is not behind the camera.
            return screenPoint.x > 0 && screenPoint.x < Screen.width
                                     && screenPoint.y > 0 && screenPoint.y < Screen.height
                                     && screenPoint.z >= 0;
        }

        bool HasNothingInTheLineOfSight(Vector3 cameraPosition, float detectionDistance)
        {
            // Only colliders on the physical occlusion layer are hit.
            var mask = 1 << LayerMask.NameToLayer(SimulatorOcclusionLayerHandler.VUFORIA_PHYSICAL_LAYER);
            var allHits = Physics.RaycastAll(cameraPosition,
                                             mSimulatedObject.transform.position - cameraPosition, detectionDistance,
                                             mask);
            // Sorting by distance lets the nearest relevant hit decide.
            var raycastHits = allHits.OrderBy(raycastHit => raycastHit.distance);

            foreach (var colliderHit in raycastHits)
            {
                // An area-target visualization hit before the preview blocks the line of sight.
                if (colliderHit.collider.gameObject.GetComponentInParent<AreaTargetSimulatorVisualization>() != null)
                {
                    return false;
                }
                
                // Other colliders on the layer are passed over and do not occlude. A hit only
                // counts if the preview's own GameObject carries a collider.
                if (colliderHit.collider.gameObject != mSimulatedObject)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        bool IsInAngleRestriction(Vector3 cameraPosition)
        {
            // The angle between the preview's up axis and the camera-to-preview direction must
            // exceed the range. With AboveSurfaceLevel (105°), a camera straight above gives 180°
            // and passes, while one level with the surface gives 90° and fails. AnyAngle (-180)
            // always passes.
            return Vector3.Angle(mSimulatedObject.transform.up,
                                 mSimulatedObject.transform.position - cameraPosition) > GetVisibilityRange();
        }

        float GetVisibilityRange()
        {
            switch (mVisibilityAngle)
            {
                case SimulatedVisibilty.AlwaysVisible:
                    return 0;
                case SimulatedVisibilty.AnyAngle:
                    return -180;
                case SimulatedVisibilty.AboveSurfaceLevel:
                    return 90 + 15; //We add 15° to be above the plane and not parallel
                default:
                    return 0;
            }
        }
    }
}
