/*
 * Simulates object-style targets. Each update tests every registered preview against the AR
 * camera's position, view and occlusion, and turns the outcome into a status change on its
 * behaviour. The view distance given at construction is the largest camera-to-preview distance
 * that still counts as detectable. Destroyed entries are pruned before each state pass and each
 * array build.
 */
using UnityEngine;

namespace Vuforia
{
    internal class ObjectTrackableSimulationPool : TrackableSimulationPool
    {
        readonly float mViewDistance;
        bool mRefreshActiveTrackables;
        Vector3 mLastPosition;

        internal ObjectTrackableSimulationPool(float viewDist, GameObject rootObject) : base(rootObject)
        {
            mViewDistance = viewDist;
        }

        internal override void AddTrackable(TrackableBehaviour trackable)
        {
            base.AddTrackable(trackable);
            mRefreshActiveTrackables = true;
        }

        internal void UpdateTrackableStates(Camera arCamera, bool deviceTrackerOn)
        {
            // Pruning first keeps destroyed behaviours out of the loop, where their enabled flag
            // is read.
            RemoveNullEntries();

            foreach (var kvp in mAllTrackables)
            {
                // Because of short-circuiting, the camera's transform is read only for enabled
                // entries, so arCamera must be non-null whenever any entry is enabled.
                if (kvp.Key != null && kvp.Value.enabled &&
                    kvp.Key.Detectable(arCamera, arCamera.transform.position, mViewDistance))
                {
                    kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED,
                        TrackableBehaviour.StatusInfo.NORMAL);
                }
                else
                {
                    // A lost target keeps a pose only while device tracking is on and it was
                    // tracked or extended last update. For example, TRACKED then out of view gives
                    // EXTENDED_TRACKED, which persists on later misses; with device tracking off
                    // it drops to NO_POSE.
                    if (deviceTrackerOn
                        && (kvp.Value.CurrentStatus == TrackableBehaviour.Status.TRACKED
                            || kvp.Value.CurrentStatus == TrackableBehaviour.Status.EXTENDED_TRACKED))
                    {
                        kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.EXTENDED_TRACKED,
                            TrackableBehaviour.StatusInfo.NORMAL);
                    }
                    else
                    {
                        kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.NO_POSE,
                            TrackableBehaviour.StatusInfo.UNKNOWN);
                    }
                }
            }
        }

        internal override TrackerData.TrackableResultData[] CreateTrackableArray()
        {
            RemoveNullEntries();
            return CreateTrackableArrayFromPool(mAllTrackables);
        }
    }
}
