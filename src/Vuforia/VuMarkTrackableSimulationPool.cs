/*
 * Simulates VuMarks with a two-stage pool. Newly added trackables wait in a pending pool until
 * CreateNativeDataArrays reports them once as new target data, and then they move into the main
 * pool. Every call of that method returns result records for both pools, main entries first, with
 * poses from the preview transforms. State updates cover only the main pool, using the same
 * visibility tests and the same tracked, extended and no-pose rules as object targets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    // only need this difference for VuMark as the
    // TrackableResultData of VuMarks contain information
    // about the instanceID while the others don't ...
    internal class VuMarkTrackableSimulationPool : TrackableSimulationPool
    {
        /// <summary>
        /// Holds the trackables added since the last native array build; it is replaced with an
        /// empty dictionary once they are reported.
        /// </summary>
        Dictionary<SimulatedObject, TrackableBehaviour> mNewObjectPool;
        readonly float mViewDistance;
        bool mRefreshActiveTrackables;
        Vector3 mLastPosition;

        internal VuMarkTrackableSimulationPool(float viewDist, GameObject rootObject) : base(rootObject)
        {
            mViewDistance = viewDist;
            mNewObjectPool = new Dictionary<SimulatedObject, TrackableBehaviour>();
        }

        internal override void AddTrackable(TrackableBehaviour trackable)
        {
            // Checking both pools keeps a trackable in at most one of them, and only once.
            if (mAllTrackables.ContainsValue(trackable) || mNewObjectPool.ContainsValue(trackable))
            {
                return;
            }

            // The trackable must implement ISimulatable; the direct cast throws otherwise.
            var simObject = ((ISimulatable) trackable).CreateSimulatorPreview();
            if (simObject == null)
            {
                return;
            }

            var simTransform = simObject.GetSimulatedObjectTransform();
            if (simTransform == null)
            {
                return;
            }

            simTransform.SetParent(mTargetVisualisationRootObject.transform);
            mNewObjectPool.Add(simObject, trackable);
        }

        internal void UpdateTrackableStates(Camera arCamera, bool deviceTrackerOn)
        {
            // Pruning covers only the main pool, and pending entries are not updated until they
            // are promoted.
            RemoveNullEntries();

            foreach (var kvp in mAllTrackables)
            {
                // arCamera must be non-null when any main entry is enabled, since its transform is
                // read before Detectable runs.
                if (kvp.Key != null && kvp.Value.enabled &&
                    kvp.Key.Detectable(arCamera, arCamera.transform.position, mViewDistance))
                {
                    kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED,
                        TrackableBehaviour.StatusInfo.NORMAL);
                }
                else
                {
                    // Out of view with device tracking on, a target that was TRACKED or
                    // EXTENDED_TRACKED becomes EXTENDED_TRACKED; otherwise it becomes NO_POSE.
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

        internal void CreateNativeDataArrays(out TrackerData.VuMarkTargetResultData[] activeVumarkArray,
            out TrackerData.VuMarkTargetData[] newVumarkDataArray)
        {
            // Results are built before the pending pool is drained, so a target added since the
            // last call appears in both arrays.
            activeVumarkArray = CreateTrackableArray();
            newVumarkDataArray = CreateNewTrackablesArray();
        }

        TrackerData.VuMarkTargetResultData[] CreateTrackableArray()
        {
            RemoveNullEntries();

            // The array is sized for both pools and trimmed if null entries are skipped; for
            // example, 3 active plus 2 pending with one gone give a 4-element copy.
            var trackableArray = new TrackerData.VuMarkTargetResultData[mAllTrackables.Count + mNewObjectPool.Count];

            var index = 0;
            IterateThroughTrackables(mAllTrackables, ref index, ref trackableArray);
            IterateThroughTrackables(mNewObjectPool, ref index, ref trackableArray);

            if (index == trackableArray.Length)
            {
                return trackableArray;
            }

            var returnArray = new TrackerData.VuMarkTargetResultData[index];
            Array.Copy(trackableArray, 0, returnArray, 0, index);
            return returnArray;
        }

        TrackerData.VuMarkTargetData[] CreateNewTrackablesArray()
        {
            RemoveNullEntries();

            var trackableArray = new TrackerData.VuMarkTargetData[mNewObjectPool.Count];
            var index = 0;

            foreach (var kvp in mNewObjectPool)
            {
                if (kvp.Key == null || kvp.Value == null)
                {
                    continue;
                }

                // Pending entries must be VuMarkBehaviour; the cast throws for any other type.
                var vuMarkBehaviour = (VuMarkBehaviour) kvp.Value;
                var size = vuMarkBehaviour.GetSize();

                // Both id and templateId carry the template's ID, the size has zero depth, and the
                // instance id is empty, with no buffer and zero length.
                trackableArray[index] = new TrackerData.VuMarkTargetData
                {
                    id = vuMarkBehaviour.VuMarkTemplate.ID,
                    templateId = vuMarkBehaviour.VuMarkTemplate.ID,
                    size = new Vector3(size.x, size.y, 0),
                    instanceId = new TrackerData.InstanceIdData
                    {
                        buffer = IntPtr.Zero,
                        dataLength = 0,
                        reserved = IntPtr.Zero,
                        dataType = 0,
                        numericValue = 0
                    }
                };
                index++;

                // After promotion into the main pool, later calls report the target only through
                // result records.
                mAllTrackables.Add(kvp.Key, kvp.Value);
                mRefreshActiveTrackables = true;
            }

            // Replacing the pool after the loop leaves it empty for the next round.
            mNewObjectPool = new Dictionary<SimulatedObject, TrackableBehaviour>();

            if (index == trackableArray.Length)
            {
                return trackableArray;
            }

            var returnArray = new TrackerData.VuMarkTargetData[index];
            Array.Copy(trackableArray, 0, returnArray, 0, index);
            return returnArray;
        }

        /// <summary>
        /// Writes one record per live entry starting at index and advances index, so two calls fill
        /// one array back to back.
        /// </summary>
        void IterateThroughTrackables(Dictionary<SimulatedObject, TrackableBehaviour> trackables, ref int index,
            ref TrackerData.VuMarkTargetResultData[] resultDataArray)
        {
            foreach (var kvp in trackables)
            {
                if (kvp.Key == null || kvp.Value == null)
                {
                    continue;
                }

                var simTransform = kvp.Key.GetSimulatedObjectTransform();
                // The result ID is fixed at -1, and the orientation uses the -90° about
                // Vector3.left correction for every entry.
                resultDataArray[index] = new TrackerData.VuMarkTargetResultData
                {
                    resultID = -1,
                    targetID = kvp.Value.Trackable.ID,
                    status = kvp.Value.CurrentStatus,
                    pose = new TrackerData.PoseData
                    {
                        orientation = simTransform.rotation *
                                      Quaternion.AngleAxis(-90f, Vector3.left),
                        position = simTransform.position
                    }
                };
                index++;
            }
        }
    }
}
