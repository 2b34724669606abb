/*
 * Abstract base for a tree of voxels loaded from one zip handle. Subclasses create the voxels and
 * supply settings. The tree keeps the root voxel, per-level material copies, the active camera,
 * and a budget of at most 600 outstanding construction requests, which TryRequestLoading hands out
 * and DeQueueRequest takes back. Voxels whose content has loaded are registered through
 * ContentLoaded. A coroutine started in Awake unloads those not rendered for a while. Update calls
 * ForceReLoad to tear the tree down whenever the root or its tile is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    internal abstract class VoxelTree : MonoBehaviour, IVoxelFactory
    {
        private readonly Dictionary<int, Material> mLevelMaterials = new Dictionary<int, Material>();
        private List<Voxel> visibleVoxels = new List<Voxel>();
        private Voxel mRootVoxel;
        private Camera mActiveCamera;
        private List<MeshConstructionRequest> mMeshBuildingRequests = new List<MeshConstructionRequest>();

        private const int MAXIMUM_REQUEST_COUNT = 600;

        private readonly WaitForSeconds WAIT_SECOND = new WaitForSeconds(1f);

        /// <summary>
        /// Default ratio; MeshSetBehaviour overrides it with 4.
        /// </summary>
        private const float DISTANCE_SIZE_RATIO = 2f;
        private const float EXPIRATION_TIME_IN_SECONDS = 20f;
        private const float MINIMUM_TIME_ALIVE = 5f;
        private const float MAXIMUM_VOXEL_PER_FRAME = 100f;

        internal IntPtr zipHandle { get; set; }
        internal RefineMode Refinement { get; set; } = RefineMode.REPLACE;
        internal int MaxDepth { get; set; }

        protected IVuforiaWrapper wrapper;
        internal Material contentMaterial;
        protected bool OcclusionIsOn;

        public abstract Voxel CreateVoxel(
            VoxelTree tree,
            Transform parent, PCTile tile, int depth,
            Vector3 localPosition, Bounds voxelBounds, int childIndex,
            IVuforiaWrapper wrapper);

        internal void AssignRootVoxel(Voxel rootVoxel)
        {
            mRootVoxel = rootVoxel;
        }

        private Coroutine visibilityCoroutine;

        /// <summary>
        /// Only one visibility coroutine is started per instance, and OnDestroy stops it.
        /// </summary>
        private void Awake()
        {
            if (visibilityCoroutine == null)
            {
                visibilityCoroutine = StartCoroutine(CheckVisibility());
            }
        }

        private void OnDestroy()
        {
            if (visibilityCoroutine != null)
            {
                StopCoroutine(visibilityCoroutine);
            }
        }

        internal void ContentLoaded(Voxel voxel)
        {
            visibleVoxels.Add(voxel);
        }

        /// <summary>
        /// Walks the list from the end so RemoveAt does not shift entries still to be visited. Both
        /// time limits must be exceeded, so a voxel is unloaded once more than 20 s have passed
        /// since its last render.
        /// </summary>
        private IEnumerator CheckVisibility()
        {
            while (true)
            {
                // ForceReLoad may replace the list while this loop waits for a frame
                for (int i = visibleVoxels.Count - 1; i >= 0 && i < visibleVoxels.Count; i--)
                {
                    double timeSinceLastRender = PCRuntimeUtility.GetCurrentTime() - visibleVoxels[i].mLastRenderTime;
                    if (timeSinceLastRender > EXPIRATION_TIME_IN_SECONDS &&
                        timeSinceLastRender > MINIMUM_TIME_ALIVE)
                    {
                        visibleVoxels[i].UnloadContent(true);

                        visibleVoxels.RemoveAt(i);
                    }

                    // Yields a frame whenever i is a multiple of 100 (e.g. 300, 200, 100, 0), and
                    // waits a second before the next pass.
                    if (i % MAXIMUM_VOXEL_PER_FRAME == 0f)
                    {
                        yield return null;
                    }
                }

                yield return WAIT_SECOND;
            }
        }

        /// <summary>
        /// Fails with a null request once 600 are outstanding. Otherwise the new request is tracked
        /// until DeQueueRequest removes it.
        /// </summary>
        internal bool TryRequestLoading(out MeshConstructionRequest request)
        {
            request = null;
            if (mMeshBuildingRequests.Count >= MAXIMUM_REQUEST_COUNT)
            {
                return false;
            }

            request = new MeshConstructionRequest();
            mMeshBuildingRequests.Add(request);

            return true;
        }

        /// <summary>
        /// Matches by uniqueId and removes the first match only.
        /// </summary>
        internal void DeQueueRequest(MeshConstructionRequest request)
        {
            int removingIndex = -1;
            for (int i = 0; i < mMeshBuildingRequests.Count; ++i)
            {
                if (mMeshBuildingRequests[i].uniqueId == request.uniqueId)
                {
                    removingIndex = i;
                    break;
                }
            }

            mMeshBuildingRequests.RemoveAt(removingIndex);
        }

        internal virtual float GetDistanceSizeRatio()
        {
            return DISTANCE_SIZE_RATIO;
        }

        internal Camera GetActiveCamera()
        {
            return mActiveCamera;
        }

        /// <summary>
        /// Lazily clones contentMaterial once per level and reuses the copy after that. Returns
        /// null while no content material is set. ForceReLoad destroys the copies and clears the
        /// cache.
        /// </summary>
        internal virtual Material GetMaterial(int level)
        {
            if (mLevelMaterials.ContainsKey(level))
            {
                return mLevelMaterials[level];
            }

            if (!contentMaterial)
            {
                return null;
            }

            Material material = new Material(contentMaterial);
            mLevelMaterials[level] = material;
            return material;
        }

        private void OnDrawGizmos()
        {
            if (Application.isEditor)
            {
                this.EnsureCoroutineExecution();
            }
        }

        protected virtual void Update()
        {
            if (Application.isEditor)
            {
                this.EnsureCoroutineExecution();
            }

            // Until a root voxel with a tile is assigned, every Update calls ForceReLoad.
            if (mRootVoxel?.mTile == null)
            {
                ForceReLoad();
            }
        }

        protected virtual void OnRenderObject()
        {
            // In edit mode the scene camera is used, keeping the previous camera when none is
            // found; in play mode Camera.main is used.
            if (Application.isEditor && !Application.isPlaying)
            {
                Camera sceneCamera = PlayModeEditorUtility.Instance.GetCurrentSceneCamera();
                mActiveCamera = sceneCamera != null ? sceneCamera : mActiveCamera;
            }
            else
            {
                mActiveCamera = Camera.main;
            }
        }

        private void EnsureCoroutineExecution()
        {
            PlayModeEditorUtility.Instance.EnsureCoroutineExecutionInEditor();
        }

        internal virtual void ForceReLoad()
        {
            if (mRootVoxel)
            {
                // Unity's Destroy may not be used outside play mode, so DestroyImmediate is used
                // there.
                if (PCRuntimeUtility.IsEditor())
                {
                    DestroyImmediate(mRootVoxel.gameObject);
                }
                else
                {
                    Destroy(mRootVoxel.gameObject);
                }
                mRootVoxel = null;
            }
            visibleVoxels = new List<Voxel>();
            foreach (Material material in mLevelMaterials.Values)
            {
                if (PCRuntimeUtility.IsEditor())
                {
                    DestroyImmediate(material);
                }
                else
                {
                    Destroy(material);
                }
            }
            // Cleared so the next GetMaterial call makes fresh copies.
            mLevelMaterials.Clear();
        }
    }
}
