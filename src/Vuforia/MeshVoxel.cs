/*
 * Voxel that shows a mesh tile. A load result arrives through OnContentLoaded and is parked in a
 * locked vertex and index cache. The BuildContentMesh coroutine later copies the cache into a Mesh
 * over several frames, optionally adds a leaf collider, and empties the cache. It then returns its
 * construction request to the tree.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

namespace Vuforia
{
    [ExecuteInEditMode]
    internal class MeshVoxel : Voxel
    {
        private const float MESH_COLLIDER_LEVEL = 2;
        private Vector3[] mVertexCache = new Vector3[0];
        private int[] mIndexCache = new int[0];
        private readonly object mCacheLock = new object();

        /// <summary>
        /// Drops any arrays that were loaded but not yet built, before the base unload runs.
        /// </summary>
        internal override void UnloadContent(bool applyToChildren)
        {
            lock (mCacheLock)
            {
                mVertexCache = new Vector3[0];
                mIndexCache = new int[0];
            }
            base.UnloadContent(applyToChildren);
        }

        protected override FileIOTask CreateLoadTask()
        {
            return new MeshLoadTask() { FileName = mTile.content.uri, FileType = "b3dm" };
        }

        protected override void OnContentLoaded(object loadedData)
        {
            base.OnContentLoaded(loadedData);

            DracoMeshData data = loadedData as DracoMeshData;
            // Other result types, or missing vertices, leave the cache as it was.
            if (data == null || data.vertices == null) { return;}
            lock (mCacheLock)
            {
                mVertexCache = data.vertices;
                mIndexCache = data.triangles;
            }
        }

        protected override IEnumerator BuildContentMesh(MeshBuildCallback callback)
        {
            Mesh mesh = new Mesh();

            // 32-bit indices lift the 65,535-vertex limit of the default 16-bit format.
            mesh.indexFormat = IndexFormat.UInt32;

            lock (mCacheLock)
            {
                mesh.vertices = mVertexCache;
                mesh.triangles = mIndexCache;

            }

            if (IsLeaf())
            {
                mesh.RecalculateNormals();
            }

            yield return null;

            VoxelTree tree = GetTree();
            // Only leaves get collision, and only when the owning MeshSetBehaviour enables it. The
            // collider is added one frame before its mesh is assigned.
            if ((tree as MeshSetBehaviour).colliderEnabled && IsLeaf())
            {
                MeshCollider collider = gameObject.AddComponent<MeshCollider>();
                collider.cookingOptions = MeshColliderCookingOptions.None;
                yield return null;

                collider.sharedMesh = mesh;
                mCollider = collider;
            }

            yield return null;
            gameObject.GetComponent<MeshFilter>().sharedMesh = mesh;

            // Without occlusion the mesh is kept for the filter and any collider, but its renderer
            // is switched off.
            if ((!(tree as MeshSetBehaviour).occlusionEnabled) && gameObject.GetComponent<MeshRenderer>() != null)
            {
                gameObject.GetComponent<MeshRenderer>().enabled = false;
            }

            lock (mCacheLock)
            {
                mVertexCache = new Vector3[0];
                mIndexCache = new int[0];
            }

            callback?.Invoke(mesh);

            // The request slot is held for 0.05 s after the callback before DeQueueRequest frees
            // it for another voxel.
            yield return new WaitForSeconds(0.05f);

            if (mRequest != null)
            {
                GetTree().DeQueueRequest(mRequest);
            }
            else
            {
                Debug.LogError("Point Cloud Rendering's dequeuing request has failed!");
            }
        }

        private bool IsWithinColliderLevels()
        {
            VoxelTree tree = GetTree();
            return (mDepth >= tree.MaxDepth - MESH_COLLIDER_LEVEL);
        }
    }
}
