/*
 * This base pool maps each simulator preview object to the trackable behaviour it stands for.
 * Adding a trackable creates its preview, parents it under the visualisation root and stores the
 * pair. Later calls report statuses through the behaviours and turn the pool into result records,
 * with poses taken from the preview transforms. Entries whose behaviour or preview object is gone
 * are pruned before these passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    internal class TrackableSimulationPool
    {
        protected Dictionary<SimulatedObject, TrackableBehaviour> mAllTrackables;
        protected readonly GameObject mTargetVisualisationRootObject;

        internal TrackableSimulationPool(GameObject rootObject)
        {
            mTargetVisualisationRootObject = rootObject;
            mAllTrackables = new Dictionary<SimulatedObject, TrackableBehaviour>();
        }

        internal virtual void AddTrackable(TrackableBehaviour trackable)
        {
            // Duplicates are found by scanning the values, so a behaviour is stored at most once;
            // the lookup is linear in the pool size.
            if (mAllTrackables.ContainsValue(trackable))
            {
                return;
            }

            // Behaviours that cannot build a preview, that lack a Trackable, or that return no
            // preview or transform are skipped without notice.
            var simTrackable = trackable as ISimulatable;
            if (simTrackable == null)
            {
                return;
            }

            if (trackable.Trackable == null)
            {
                return;
            }

            var simObject = simTrackable.CreateSimulatorPreview();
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
            mAllTrackables.Add(simObject, trackable);
        }

        /// <summary>
        /// Reports NO_POSE for each enabled live entry without removing anything from the pool.
        /// </summary>
        internal void ResetPool()
        {
            foreach (var kvp in mAllTrackables)
            {
                if (kvp.Key != null && kvp.Value != null && kvp.Value.enabled)
                {
                    kvp.Value.OnTrackerUpdate(TrackableBehaviour.Status.NO_POSE, TrackableBehaviour.StatusInfo.UNKNOWN);
                }
            }
        }

        internal virtual TrackerData.TrackableResultData[] CreateTrackableArray()
        {
            return new TrackerData.TrackableResultData[0];
        }

        protected TrackerData.TrackableResultData[] CreateTrackableArrayFromPool(
            Dictionary<SimulatedObject, TrackableBehaviour> trackablePool)
        {
            // Pruning acts on the shared pool. The array holds one slot per entry and is trimmed
            // when entries are skipped; for example, 5 entries with one skipped give a 4-element
            // copy.
            RemoveNullEntries();

            var trackableArray = new TrackerData.TrackableResultData[trackablePool.Count];
            var index = 0;

            foreach (var kvp in trackablePool)
            {
                if (kvp.Key == null || kvp.Value == null)
                {
                    continue;
                }

                var simTransform = kvp.Key.GetSimulatedObjectTransform();

                // The orientation is the preview's world rotation times a per-type correction; the
                // position is used as it is.
                trackableArray[index] = new TrackerData.TrackableResultData
                {
                    id = kvp.Value.Trackable.ID,
                    Status = kvp.Value.CurrentStatus,
                    statusInfo = (int) kvp.Value.CurrentStatusInfo,
                    pose =
                        new TrackerData.PoseData
                        {
                            orientation = simTransform.rotation * RotationAdjustForTrackable(kvp.Value),
                            position = simTransform.position
                        }
                };
                index++;
            }

            if (index == trackableArray.Length)
            {
                return trackableArray;
            }

            var returnArray = new TrackerData.TrackableResultData[index];
            Array.Copy(trackableArray, 0, returnArray, 0, index);

            return returnArray;
        }

        protected void RemoveNullEntries()
        {
            // Matches are collected into a list first, because removing from a Dictionary while
            // enumerating it throws.
            var entriesToRemove = mAllTrackables.Where(kvp =>
                kvp.Value == null || kvp.Key.GetSimulatedObjectTransform() == null).ToList();
            foreach (var keyValuePair in entriesToRemove)
            {
                mAllTrackables.Remove(keyValuePair.Key);
            }
        }

        Quaternion RotationAdjustForTrackable(TrackableBehaviour trackableBehaviour)
        {
            // Model and area targets turn 180° about up, anchors need no turn, and every other
            // type rotates -90° about Vector3.left.
            if (trackableBehaviour is ModelTargetBehaviour || trackableBehaviour is AreaTargetBehaviour)
            {
                return Quaternion.AngleAxis(-180f, Vector3.up);
            }
            else if (trackableBehaviour is AnchorBehaviour)
            {
                return Quaternion.identity;
            }

            return Quaternion.AngleAxis(-90f, Vector3.left);
        }
    }
}
