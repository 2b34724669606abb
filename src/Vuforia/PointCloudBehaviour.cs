/*
 * Voxel tree for point-cloud tiles. Setup stores the zip handle, wrapper, point size and other
 * settings, and CreateVoxel makes PointCloudVoxel children. GetMaterial hands out one material
 * copy per depth level, with a point size scaled to that level. The tree releases the native zip
 * handle on destroy and on ForceReLoad.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Vuforia
{
    [ExecuteInEditMode]
    internal class PointCloudBehaviour : VoxelTree
    {
        private float mPointSize = 0.05f;
        protected readonly Dictionary<int, Material> mLevelMaterials = new Dictionary<int, Material>();
        private int mMaxDepth;

        internal void Setup(IntPtr zipHandlePtr, int maxDepth, RefineMode refineMode, float pointSize, Material material, IVuforiaWrapper vuforiaWrapper, bool occlusionOn = true)
        {
            zipHandle = zipHandlePtr;
            mPointSize = pointSize;
            // Kept separately from MaxDepth for the point-size formula in GetMaterial.
            mMaxDepth = maxDepth;
            MaxDepth = maxDepth;
            Refinement = refineMode;
            contentMaterial = material;
            wrapper = vuforiaWrapper;
            OcclusionIsOn = occlusionOn;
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
            GameObject obj = new GameObject(depth + " " + childIndex);
            PointCloudVoxel voxel = obj.AddComponent<PointCloudVoxel>();
            voxel.Init(this, parent, tile, depth, localPosition, voxelBounds, wrapper, OcclusionIsOn);
            return voxel;
        }

        internal override Material GetMaterial(int level)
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
            // The copy is cached before its properties are set, so a level's values are fixed the
            // first time that level is requested.
            mLevelMaterials[level] = material;

            if (contentMaterial && contentMaterial.HasProperty("_PointSize"))
            {
                // Point size doubles for each level above the deepest: size 0.05, max depth 5 and
                // level 3 give 0.05 × 2² = 0.2.
                float newSize = mPointSize * Mathf.Pow(2, mMaxDepth - level);
                SetMaterialProperty(material, "_PointSize", newSize);
            }

            if (PCRuntimeUtility.IsEditor())
            {
                // Outside play mode every level material gets _UseNormals set to 1, when its
                // shader has that property.
                SetMaterialProperty(material, "_UseNormals", 1);
            }

            return material;
        }

        private void SetMaterialProperty(Material material, string propertyName, float newValue)
        {
            if (material.HasProperty(propertyName))
            {
                material.SetFloat(propertyName, newValue);
            }
        }

        internal override void ForceReLoad()
        {
            DestroyZipPtr();
            // The native zip handle is destroyed first, then the base clears voxels and materials,
            // and last the AreaTargetBehaviour on this GameObject is told. That step needs the
            // component to be present.
            base.ForceReLoad();

            GetComponent<AreaTargetBehaviour>().OnPreviewDestroyed(this);
        }

        internal void OnDestroy()
        {
            DestroyZipPtr();
        }

        private unsafe void DestroyZipPtr()
        {
            if (zipHandle != IntPtr.Zero)
            {
                wrapper.DestroyTileSetZipHandle(zipHandle.ToPointer());
            }
        }
    }
}
