/*
 * Voxel tree for mesh tiles. Setup stores the zip handle, collider and occlusion flags, material,
 * depth limit and refine mode, which the tree and the MeshVoxel children made by CreateVoxel use
 * later.
 */
using UnityEngine;
using System;

namespace Vuforia
{
    [ExecuteInEditMode]
    internal class MeshSetBehaviour : VoxelTree
    {
        internal bool colliderEnabled = false;
        internal bool occlusionEnabled = false;
        private const float DISTANCE_SIZE_RATIO = 4;

        internal void Setup(IntPtr zipHandlePtr, int maxDepth, RefineMode refineMode, bool withCollider, bool withOcclusion, Material material)
        {
            zipHandle = zipHandlePtr;
            colliderEnabled = withCollider;
            occlusionEnabled = withOcclusion;
            contentMaterial = material;
            MaxDepth = maxDepth;
            Refinement = refineMode;
        }

        /// <summary>
        /// Doubles VoxelTree's default ratio of 2.
        /// </summary>
        internal override float GetDistanceSizeRatio()
        {
            return DISTANCE_SIZE_RATIO;
        }

        public override Voxel CreateVoxel(
            VoxelTree tree,
            Transform parent,
            PCTile tile,
            int depth,
            Vector3 localPosition,
            Bounds voxelBounds,
            int childIndex,
            IVuforiaWrapper wrapper)
        {
            // Names are zero-padded to two digits: depth 3, child 7 gives "Voxel_03_07".
            GameObject obj = new GameObject($"Voxel_{depth:00}_{childIndex:00}");
            MeshVoxel voxel = obj.AddComponent<MeshVoxel>();
            // The last Init argument is fixed to true here, whatever occlusionEnabled holds.
            voxel.Init(this, parent, tile, depth, localPosition, voxelBounds, wrapper, true);
            return voxel;
        }
    }
}
