/*
 * Specialises the target finder for model recognition. It starts initialisation from a device
 * database, turns native search results into managed results and creates behaviours for recognised
 * targets. Only the newest model target behaviour is kept enabled: the last enabled one is
 * remembered, and a different new behaviour disables it. Clearing the finder deactivates that
 * behaviour's GameObject and destroys a guide view rendering object if one exists. Search results
 * are read from an unmanaged array of packed structs, and the native list is released through a
 * model-specific free call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using UnityEngine;

namespace Vuforia
{
    public class ModelTargetFinder : TargetFinder
    {
        /// <summary>
        /// Kept across CreateObjectTarget calls so that only the newest behaviour stays enabled,
        /// and deactivated in ClearAdditionalGameObjects.
        /// </summary>
        ModelTargetBehaviour mLastEnabledMTBehaviour;

        /// <summary>
        /// The layout must match the native result records exactly, because ParseSearchResults
        /// steps through the array by this struct's marshalled size. With Pack = 1 that size is the
        /// sum of the fields, including the trailing int.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct ModelTargetRecoSearchResultData
        {
            public IntPtr TargetNamePtr;
            public IntPtr UniqueTargetIdPtr;
            public IntPtr GuideViewNamePtr;
            public IntPtr TargetSearchResultPtr;
            public float Confidence;
            public int unused;
        }

        public ModelTargetFinder(System.IntPtr targetFinderPtr)
            : base(targetFinderPtr)
        {
            mLastEnabledMTBehaviour = null;
        }

        public bool StartInit(string deviceDatabasePath, VuforiaUnity.StorageType storageType)
        {
            // The native call signals success with 1; any other return value counts as failure.
            return VuforiaWrapper.Instance.TargetFinderStartInitModelReco(TargetFinderPtr, deviceDatabasePath, (int)storageType) == 1;
        }

        protected override TrackableBehaviour CreateObjectTarget(string targetName,
            TargetFinderObjectTargetData objTargetData, GameObject gameObj)
        {
            var stateManager = TrackerManager.Instance.GetStateManager();

            // For model reco, there's only a single object target (local space center of the model)
            var trackablePtr = VuforiaWrapper.Instance.TargetFinderGetObjectTarget(mTargetFinderPtr, 0);

            // Every target created here is given the trackable pointer fetched at index 0.
            var modelTarget = new ModelRecoModelTargetImpl(targetName, objTargetData.id, objTargetData.center,
                objTargetData.size, trackablePtr);
            var modelTargetBehaviour = stateManager.FindOrCreateModelTargetBehaviourForTrackable(modelTarget,
                gameObj);

            // When a different behaviour comes back, the previous one is disabled first. The Unity
            // bool test also skips a previous behaviour that has been destroyed.
            if (modelTargetBehaviour != mLastEnabledMTBehaviour)
            {
                if (mLastEnabledMTBehaviour)
                {
                    mLastEnabledMTBehaviour.OnTrackableEnabledChanged(false);
                }
                mLastEnabledMTBehaviour = modelTargetBehaviour;
            }

            // Enabled on every call, even when the same behaviour is returned again.
            modelTargetBehaviour.OnTrackableEnabledChanged(true);

            return modelTargetBehaviour;
        }

        protected override void DeleteObsoleteTargets(List<int> newTargetIds)
        {
            // ToArray takes a snapshot of the values, so entries can be removed from mTargets
            // while iterating.
            foreach (var target in mTargets.Values.ToArray())
            {
                // Only model targets are pruned; targets of other kinds stay whatever their id.
                if (target is ModelTarget && !newTargetIds.Contains(target.ID))
                {
                    mTargets.Remove(target.ID);
                }
            }
        }

        protected override void ClearAdditionalGameObjects()
        {
            base.ClearAdditionalGameObjects();
            
            if (mLastEnabledMTBehaviour)
            {
                mLastEnabledMTBehaviour.gameObject.SetActive(false);
            }
            
            // If a GuideView was active, it must be destroyed
            var guideView = VuforiaBehaviour.Instance.GetComponentInChildren<GuideViewRenderingBehaviour>();
            // GetComponentInChildren returns a single match, so at most one guide view object is
            // destroyed per call.
            if (guideView != null)
            {
                UnityEngine.Object.Destroy(guideView.gameObject);
            }
        }

        internal override List<TargetSearchResult> ParseSearchResults(TrackerData.StructList resultList)
        {
            var searchResults = new List<TargetSearchResult>();

            // When numResults is zero, the loop does not run and an empty list is returned.
            for (var i = 0; i < resultList.numResults; ++i)
            {
                // Each record is found by offset: on a 64-bit process a record is 4 × 8 + 4 + 4 =
                // 40 bytes, so record 2 starts 80 bytes past arrayPtr.
                var resultData = (ModelTargetRecoSearchResultData)Marshal.PtrToStructure(new IntPtr(resultList.arrayPtr.ToInt64() + i * Marshal.SizeOf(typeof(ModelTargetRecoSearchResultData))), typeof(ModelTargetRecoSearchResultData));
                
                // The three names are copied into managed strings as ANSI text, while
                // TargetSearchResultPtr is kept as a raw native pointer.
                searchResults.Add(new ModelRecoSearchResult
                {
                    TargetName = Marshal.PtrToStringAnsi(resultData.TargetNamePtr),
                    UniqueTargetId = Marshal.PtrToStringAnsi(resultData.UniqueTargetIdPtr),
                    GuideViewName = Marshal.PtrToStringAnsi(resultData.GuideViewNamePtr),
                    Confidence = resultData.Confidence,
                    TargetSearchResultPtr = resultData.TargetSearchResultPtr
                });
            }

            return searchResults;
        }

        internal override void FreeResultList(IntPtr listPtr)
        {
            VuforiaWrapper.Instance.TargetFinderFreeModelRecoResultList(listPtr);
        }
    }
}
