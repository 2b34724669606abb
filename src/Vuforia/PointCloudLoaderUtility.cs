/*
 * Loads a point-cloud tileset into a hidden voxel tree driven by a PointCloudBehaviour. Load
 * parses the JSON through TilesetUtil, reads the depth, bounds and refine mode, and creates a
 * hidden root object. It then adds and sets up the behaviour with the zip handle, a spacing-based
 * point size and a splat material before building the root PointCloudVoxel. Unlike the mesh-set
 * loader, it does not start loading the root here; the root voxel begins loading from its own
 * render callback.
 */
using UnityEngine;
using System;
using Vuforia;

namespace Vuforia
{
    internal class PointCloudLoaderUtility
    {
        internal static GameObject Load (out PointCloudBehaviour pointCloudBehaviour,
            string datasetName,
            string path,
            Transform parentTransform,
            bool occlusionOn = true)
        {
            IVuforiaWrapper wrapper = VuforiaWrapper.Instance;
            // Ensures the out parameter is null whenever Load returns null.
            pointCloudBehaviour = null;

            if (!TilesetUtil.LoadJsonFile (datasetName, path, wrapper, out IntPtr zipHandle,
                    out PCTileSet tileSet, DataSet.StorageType.STORAGE_APPRESOURCE))
            {
                return null;
            }

            int depth = TilesetUtil.GetDepth (tileSet);
            Bounds bounds = TilesetUtil.GetBounds (tileSet.root);
            TilesetUtil.GetContentBounds (tileSet);

            // Only a case-insensitive "ADD" selects ADD. Missing, empty or unknown values keep
            // REPLACE.
            RefineMode mode = RefineMode.REPLACE;

            if (!string.IsNullOrEmpty (tileSet.root.refine))
            {
                if (tileSet.root.refine.Equals ("REPLACE",
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    mode = RefineMode.REPLACE;
                }
                else if (tileSet.root.refine.Equals ("ADD",
                             StringComparison.InvariantCultureIgnoreCase))
                {
                    mode = RefineMode.ADD;
                }
            }

            GameObject rootObj = new GameObject ("PointCloudRoot");
            rootObj.transform.SetParent (parentTransform);
            rootObj.transform.localPosition = Vector3.zero;
            rootObj.transform.localRotation = Quaternion.identity;
            rootObj.hideFlags = HideFlags.HideAndDontSave;

            // The behaviour goes on the parent's GameObject, not on the hidden root, so it stays
            // on an object the caller owns; it is only hidden from the Inspector.
            pointCloudBehaviour = parentTransform.gameObject.AddComponent<PointCloudBehaviour> ();
            pointCloudBehaviour.hideFlags = HideFlags.HideInInspector;

            // The point scale is 90% of the tileset spacing, so a spacing of 0.02 gives 0.018.
            float scaleFactor = 0.9f * TilesetUtil.GetSpacing (tileSet);
            Material material = GetMaterial ();

            // Setup must come before voxel creation, because Voxel.Init asks the behaviour for its
            // materials and distance-size ratio.
            pointCloudBehaviour.Setup (zipHandle, depth, mode, scaleFactor, material, wrapper,
                occlusionOn);

            Vector3 translation = Vector3.zero;

            if (tileSet.root.transform != null && tileSet.root.transform.Length >= 16)
            {
                translation = TilesetUtil.GetTranslation (tileSet.root.transform);
            }

            Voxel root = CreateVoxel (pointCloudBehaviour, rootObj.transform, tileSet.root, 0,
                translation, bounds, 0, wrapper, occlusionOn);

            // No LoadVoxel call follows. The depth-0 voxel starts its own load in
            // OnWillRenderObject the first time it is rendered.
            pointCloudBehaviour.AssignRootVoxel (root);

            return rootObj;
        }

        /// <summary>
        /// Returns a new material on each call, using the no-geometry-shader splat variant on
        /// Metal.
        /// </summary>
        private static Material GetMaterial ()
        {
            if (!PCShaderSupportUtil.IsGeometryShaderSupported ())
            {
                return new Material (Shader.Find ("PointClouds/PointSplatNoGeom"));
            }

            return new Material (Shader.Find ("PointClouds/PointSplat"));
        }

        /// <summary>
        /// Creates one PointCloudVoxel under parent and passes the occlusion flag through to Init.
        /// For example, depth 1 and index 3 give "Voxel_01_03".
        /// </summary>
        internal static Voxel CreateVoxel (VoxelTree tree,
            Transform parent,
            PCTile tile,
            int depth,
            Vector3 localPosition,
            Bounds voxelBounds,
            int childIndex,
            IVuforiaWrapper wrapper,
            bool occlusionOn = true)
        {
            GameObject voxelObj = new GameObject (
                $"Voxel_{depth:00}_{childIndex:00}");
            PointCloudVoxel pcv = voxelObj.AddComponent<PointCloudVoxel> ();

            pcv.Init (tree, parent, tile, depth, localPosition, voxelBounds, wrapper, occlusionOn);

            return pcv;
        }
    }
}
