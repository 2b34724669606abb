/*
 * Reports simulated area targets without any camera or visibility test. Each update marks every
 * enabled registered target as tracked with normal status, and every disabled one as having no
 * pose. Entries whose behaviour or preview object is gone are pruned before both the state pass
 * and the array build.
 */
using UnityEngine;

namespace Vuforia
{
    internal class AreaTargetTrackableSimulationPool : TrackableSimulationPool
    {
        internal AreaTargetTrackableSimulationPool(GameObject rootObject) : base(rootObject)
        {
        }

        internal void UpdateTrackableStates()
        {
            RemoveNullEntries();

            foreach (var kvp in mAllTrackables)
            {
                if (kvp.Key != null && kvp.Value.enabled)
                {
                    kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED,
                        TrackableBehaviour.StatusInfo.NORMAL);
                }
                else
                {
                    kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.NO_POSE,
                        TrackableBehaviour.StatusInfo.UNKNOWN);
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
