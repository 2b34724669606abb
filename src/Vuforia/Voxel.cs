/*
 * Drives one node of a level-of-detail voxel tree. Content is read on a thread-pool task, then
 * built into a mesh by a coroutine once the tree grants a request slot. On each render callback, a
 * voxel whose camera distance is below its detection distance creates its children lazily and
 * loads them. It shows their meshes instead of its own once every child is ready; farther away, it
 * hides the children and shows itself. A voxel moves UNLOADED → NATIVELOADING → NATIVELOADED →
 * MESHASSEMBLING → LOADED, then toggles between LOADED and DEACTIVATED. Tiles with no content URI
 * go to NO_CONTENT. UnloadContent resets a voxel to UNLOADED.
 */
namespace Vuforia
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Collections.Generic;
    using UnityEngine;

    [ExecuteInEditMode]
    abstract class Voxel : MonoBehaviour
    {
        internal delegate void MeshBuildCallback (Mesh mesh);

        protected IVuforiaWrapper mWrapper;
        protected VoxelTree mTreeBehaviour;
        MeshFilter mMeshFilter;
        Mesh mContentMesh;
        /// <summary>
        /// A vertex-less mesh that carries only the voxel's bounds. It stands in whenever content
        /// is absent or hidden, so the renderer keeps culling against the voxel's volume.
        /// </summary>
        Mesh mEmptyMesh;
        protected Collider mCollider;

        internal PCTile mTile;
        internal Bounds mVoxelBounds;
        internal double mLastRenderTime;

        FileIOTask mLoadingTask;

        protected MeshConstructionRequest mRequest;

        Action mCallBackOnContentLoading;

        /// <summary>
        /// Set in Init to the tree's distance-size ratio times the length of the bounds' diagonal.
        /// Below this camera depth, children are used.
        /// </summary>
        float mDetectionDistance;
        /// <summary>
        /// Null until the camera first comes within detection distance. It may be shorter than the
        /// tile's child list, because null child tiles are skipped.
        /// </summary>
        Voxel[] mChildren;

        protected int mDepth;
        MeshState currentState;
        bool mOcclusionOn = true;
        bool mMeshLoaded;
        bool forcedLoad;

        /// <summary>
        /// Supplies the task that reads this voxel's content. ProcessLoadingTask runs it against
        /// the tree's zip handle.
        /// </summary>
        protected abstract FileIOTask CreateLoadTask ();

        /// <summary>
        /// Builds a mesh only if the tree grants a request, which limits how many voxels assemble
        /// at once. If refused, the state stays NATIVELOADED and a later render call retries. The
        /// callback copies the placeholder bounds onto the new mesh, so culling matches the voxel
        /// box.
        /// </summary>
        private void TryAssemblingMesh ()
        {
            if (GetTree ().TryRequestLoading (out mRequest))
            {
                currentState = MeshState.MESHASSEMBLING;
                StartCoroutine (BuildContentMesh (delegate(Mesh mesh)
                {
                    mContentMesh = mesh;
                    mContentMesh.bounds = mEmptyMesh.bounds;
                    currentState = MeshState.LOADED;
                    mMeshLoaded = true;
                    mTreeBehaviour.ContentLoaded (this);
                    mLastRenderTime = PCRuntimeUtility.GetCurrentTime ();
                }));
            }
        }

        /// <summary>
        /// Lets a loader start the native load before any render callback has run. It does nothing
        /// without a tile.
        /// </summary>
        internal void LoadVoxel ()
        {
            if (mTile == null)
            {
                return;
            }

            LoadContentMeshFromNative ();
            forcedLoad = true;
        }

        /// <summary>
        /// Unity calls this per camera while the renderer is visible. The voxel tree loads and
        /// swaps level of detail from here.
        /// </summary>
        internal void OnWillRenderObject ()
        {
            if (mTile == null)
            {
                return;
            }

            // Only the root voxel loads itself here. Deeper voxels are loaded by their parent's
            // loop below.
            if (mDepth == 0)
            {
                if (currentState == MeshState.UNLOADED)
                {
                    LoadContentMeshFromNative ();
                }
                else if (currentState == MeshState.NATIVELOADED)
                {
                    TryAssemblingMesh ();
                }
            }

            mLastRenderTime = PCRuntimeUtility.GetCurrentTime ();

            Camera camera = GetTree ()?.GetActiveCamera ();

            if (camera == null)
            {
                return;
            }

            // The viewport z is the distance in world units along the camera's view direction, not
            // the straight-line distance.
            float distanceFromViewer = camera.WorldToViewportPoint (transform.position).z;

            PrepareChildrenForLoadingInViewDistance (distanceFromViewer);

            if (mChildren == null)
            {
                return;
            }

            // Example: bounds of size (2,2,1) have a diagonal of 3, so with a ratio of 2 the
            // detection distance is 6. At depth 4 the children are used; at 7 they are hidden.
            if (distanceFromViewer < mDetectionDistance)
            {
                // The swap happens only when every child is ready, so no gaps appear. Until then,
                // each pending child is pushed one step further, and the parent stays visible.
                if (IsEveryChildMeshLoaded ())
                {
                    ShowChildrenMeshes ();
                }
                else
                {
                    foreach (Voxel child in mChildren)
                    {
                        if (child.currentState == MeshState.UNLOADED)
                        {
                            child.LoadContentMeshFromNative ();
                        }
                        else if (child.currentState == MeshState.NATIVELOADED)
                        {
                            child.TryAssemblingMesh ();
                        }
                    }

                    ShowMesh (true);
                }
            }
            else
            {
                DeactivateChildren ();
                ShowMesh (true);
            }
        }

        /// <summary>
        /// Children replace the parent. Hiding the parent also moves it to DEACTIVATED.
        /// </summary>
        private void ShowChildrenMeshes ()
        {
            foreach (Voxel child in mChildren)
            {
                child.ShowMesh (true);
            }

            ShowMesh (false);
        }

        private void DeactivateChildren ()
        {
            foreach (Voxel voxel in mChildren)
            {
                voxel.ShowMesh (false);
            }
        }

        /// <summary>
        /// DEACTIVATED and NO_CONTENT count as ready, because neither has more loading to do. An
        /// empty child array returns true.
        /// </summary>
        private bool IsEveryChildMeshLoaded ()
        {
            foreach (Voxel child in mChildren)
            {
                if (child.currentState != MeshState.LOADED
                    && child.currentState != MeshState.DEACTIVATED
                    && child.currentState != MeshState.NO_CONTENT)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A tile without a content URI is marked NO_CONTENT and never loads. Otherwise, a task
        /// starts only from UNLOADED, so repeated calls do not queue duplicate loads.
        /// </summary>
        private void LoadContentMeshFromNative ()
        {
            if (mTile?.content == null || string.IsNullOrEmpty (mTile.content.uri))
            {
                currentState = MeshState.NO_CONTENT;

                return;
            }

            if (currentState == MeshState.UNLOADED)
            {
                currentState = MeshState.NATIVELOADING;
                mLoadingTask = CreateLoadTask ();

                mLoadingTask.OnTaskCompletedEvent += OnContentLoaded;
                ThreadPool.QueueUserWorkItem (ProcessLoadingTask, mLoadingTask);
            }
        }

        /// <summary>
        /// Children are built once, the first time the camera comes within detection distance of a
        /// non-leaf voxel.
        /// </summary>
        private void PrepareChildrenForLoadingInViewDistance (float distanceFromViewer)
        {
            if (!IsLeaf () && distanceFromViewer < mDetectionDistance && mChildren == null)
            {
                CreateChildren ();
            }
        }

        /// <summary>
        /// Must run right after AddComponent and before any render callback, because the later
        /// logic depends on the tree, tile, bounds and detection distance set here.
        /// </summary>
        internal void Init (VoxelTree pcBehaviour,
            Transform parent,
            PCTile tile,
            int depth,
            Vector3 localPosition,
            Bounds voxelBounds,
            IVuforiaWrapper vuforiaWrapper,
            bool occlusionOn = true)
        {
            mTreeBehaviour = pcBehaviour;
            mWrapper = vuforiaWrapper;
            mTile = tile;
            mDepth = depth;
            mVoxelBounds = voxelBounds;
            mOcclusionOn = occlusionOn;

            // With worldPositionStays false, localPosition is interpreted in the parent's space.
            gameObject.transform.SetParent (parent, false);
            gameObject.transform.localPosition = localPosition;
            gameObject.transform.localRotation = Quaternion.identity;

            MeshRenderer mr = gameObject.AddComponent<MeshRenderer> ();
            // With geometry shaders, the material varies by depth. Without them, the single
            // content material is shared by every depth.
            Material voxelMaterial = PCShaderSupportUtil.IsGeometryShaderSupported ()
                ? pcBehaviour.GetMaterial (depth)
                : pcBehaviour.contentMaterial;

            mr.sharedMaterial = voxelMaterial;

            mMeshFilter = gameObject.AddComponent<MeshFilter> ();

            mEmptyMesh = CreateEmptyBoxMesh (mVoxelBounds);
            mMeshFilter.sharedMesh = mEmptyMesh;

            float distanceSizeRatio = pcBehaviour.GetDistanceSizeRatio ();

            mDetectionDistance = distanceSizeRatio * mVoxelBounds.size.magnitude;

            gameObject.hideFlags = HideFlags.HideAndDontSave;

            // When occlusion is off and the simulator's Vuforia layer is available, the voxel is
            // moved onto the physical layer.
            if (!mOcclusionOn && SimulatorOcclusionLayerHandler.IsVuforiaLayerMaskAvailable () ==
                SimulationMode.SIM_MODE_AVAILABLE)
            {
                gameObject.layer =
                    LayerMask.NameToLayer (SimulatorOcclusionLayerHandler.VUFORIA_PHYSICAL_LAYER);
            }
        }

        /// <summary>
        /// Returns false if no tree is found. With a MaxDepth of 3, a voxel is a leaf at depth 3 or
        /// more.
        /// </summary>
        internal bool IsLeaf ()
        {
            VoxelTree tree = GetTree ();

            return tree && mDepth >= tree.MaxDepth;
        }

        /// <summary>
        /// Cancels an in-flight native load, returns to UNLOADED and drops the mesh. With
        /// applyToChildren set, it recurses into every child that still exists, while the child
        /// objects themselves are kept.
        /// </summary>
        internal virtual void UnloadContent (bool applyToChildren)
        {
            mMeshLoaded = false;

            if (currentState == MeshState.NATIVELOADING && mLoadingTask != null)
            {
                mLoadingTask.Cancel ();
                mLoadingTask = null;
            }

            currentState = MeshState.UNLOADED;
            DestroyContentMesh ();

            if (applyToChildren && mChildren != null)
            {
                foreach (Voxel child in mChildren)
                {
                    if (child)
                    {
                        child.UnloadContent (applyToChildren);
                    }
                }
            }
        }

        /// <summary>
        /// The filter is switched back to the placeholder before the mesh is destroyed.
        /// DestroyImmediate is used in the editor, because Destroy cannot run in edit mode.
        /// </summary>
        private void DestroyContentMesh ()
        {
            if (mContentMesh)
            {
                mMeshFilter.sharedMesh = mEmptyMesh;

                if (PCRuntimeUtility.IsEditor ())
                {
                    DestroyImmediate (mContentMesh);
                }
                else
                {
                    Destroy (mContentMesh);
                }

                mContentMesh = null;
            }
        }

        /// <summary>
        /// Falls back to searching parents when Init has not supplied a tree, and caches the
        /// result.
        /// </summary>
        protected VoxelTree GetTree ()
        {
            if (mTreeBehaviour == null)
            {
                mTreeBehaviour = GetComponentInParent<VoxelTree> ();
            }

            return mTreeBehaviour;
        }

        /// <summary>
        /// Runs on a thread-pool thread and reads through the tree's shared zip handle.
        /// </summary>
        private void ProcessLoadingTask (object obj)
        {
            (obj as FileIOTask)?.Execute (mWrapper, mTreeBehaviour.zipHandle);
        }

        /// <summary>
        /// Marks the content ready, so the next render callback can start mesh assembly.
        /// </summary>
        protected virtual void OnContentLoaded (object loadedData)
        {
            currentState = MeshState.NATIVELOADED;
            mLoadingTask = null;
            mCallBackOnContentLoading?.Invoke ();
        }

        /// <summary>
        /// The base version waits a frame, produces only a bounds mesh and hands it to the
        /// callback. It then holds the tree's request slot for 0.05 s before releasing it through
        /// DeQueueRequest.
        /// </summary>
        protected virtual IEnumerator BuildContentMesh (MeshBuildCallback meshBuildCallback)
        {
            yield return null;
            Mesh mesh = CreateEmptyBoxMesh (mVoxelBounds);
            meshBuildCallback?.Invoke (mesh);

            yield return new WaitForSeconds (0.05f);

            if (mRequest != null)
            {
                GetTree ().DeQueueRequest (mRequest);
            }
            else
            {
                Debug.LogError ("Point Cloud Rendering's dequeuing request has failed!");
            }
        }

        /// <summary>
        /// Child positions come from the tile's transform when it has at least 16 elements.
        /// Otherwise, for geographic bounds, the bounds' centre is converted into this voxel's
        /// local space; failing both, the child sits at the origin.
        /// </summary>
        private void CreateChildren ()
        {
            if (!HasChildren ())
            {
                return;
            }

            List<Voxel> children = new List<Voxel> ();
            VoxelTree pcBehaviour = GetTree ();

            for (int i = 0, childCnt = mTile.children.Length; i < childCnt; i++)
            {
                PCTile childTile = mTile.children[i];

                if (childTile != null)
                {
                    int childDepth = mDepth + 1;

                    Vector3 localPosition = Vector3.zero;

                    float[] transform = childTile.transform;

                    Bounds childBounds = TilesetUtil.GetBounds (childTile);

                    if (transform != null && transform.Length >= 16)
                    {
                        localPosition = TilesetUtil.GetTranslation (transform);
                    }
                    else if (TilesetUtil.HasGeographicBounds (childTile))
                    {
                        // base.transform is used because the local float[] named transform hides
                        // the component's transform property.
                        localPosition = base.transform.InverseTransformPoint (childBounds.center);
                    }

                    // The tree's CreateVoxel decides which Voxel subclass is built. Passing the
                    // loop index keeps child names tied to tile positions even when null tiles are
                    // skipped.
                    children.Add (pcBehaviour.CreateVoxel (pcBehaviour, base.transform,
                        childTile, childDepth, localPosition, childBounds, i, mWrapper));
                }
            }

            mChildren = children.ToArray ();
        }

        private bool HasChildren ()
        {
            return !IsLeaf () && mTile != null && mTile.children != null;
        }

        /// <summary>
        /// Acts only in LOADED or DEACTIVATED. Hiding swaps in the bounds-only placeholder rather
        /// than disabling the renderer, so the voxel keeps its bounds, and the collider follows the
        /// same on/off choice.
        /// </summary>
        private void ShowMesh (bool show)
        {
            if (currentState == MeshState.NO_CONTENT
                || (currentState != MeshState.LOADED && currentState != MeshState.DEACTIVATED))
            {
                return;
            }

            if (show && mContentMesh)
            {
                mMeshFilter.sharedMesh = mContentMesh;

                // In LOD 1, the LOD 0's bounds is altered, need to reset it in case the mesh gets deactivated
                mMeshFilter.sharedMesh.bounds = mEmptyMesh.bounds;
            }
            else
            {
                mMeshFilter.sharedMesh = mEmptyMesh;
            }

            if (mCollider != null)
            {
                mCollider.enabled = show;
            }

            if (!show && currentState == MeshState.LOADED)
            {
                currentState = MeshState.DEACTIVATED;
            }
            else if (show && currentState == MeshState.DEACTIVATED)
            {
                currentState = MeshState.LOADED;
            }
        }

        /// <summary>
        /// The mesh has no vertices; only its bounds are set.
        /// </summary>
        private static Mesh CreateEmptyBoxMesh (Bounds boxBounds)
        {
            return new Mesh
            {
                bounds = boxBounds
            };
        }
    }
}
