/*
 * Loads a mesh-set tileset and builds a hidden, level-of-detail hierarchy of mesh voxels under a
 * parent transform. Load reads the tileset JSON through TilesetUtil and gets back a zip handle. It
 * then creates a hidden root object and sets up a MeshSetBehaviour with that handle, the tree
 * depth, the refine mode and a material. Only then does it build the root voxel, register it with
 * the behaviour and start loading its content. MeshSetModelCreator is the public entry point and
 * forwards to Load.
 */
namespace Vuforia
{
    using System;
    using UnityEngine;
    using UnityEngine.Assertions;

    internal class MeshSetLoaderUtility
    {
        /// <summary>
        /// Returns null when the tileset JSON cannot be loaded. Otherwise it returns the new root
        /// GameObject, whose MeshSetBehaviour owns the voxel tree.
        /// </summary>
        internal static GameObject Load (
            string dataSetName,
            string path,
            Transform parentTransform,
            bool withCollider,
            bool withOcclusion,
            DataSet.StorageType storageType,
            Material applyingMaterial = null)
        {
            IVuforiaWrapper wrapper = VuforiaWrapper.Instance;
            IntPtr zipHandle;
            PCTileSet tileSet;

            if (!TilesetUtil.LoadJsonFile (dataSetName, path, wrapper, out zipHandle, out tileSet,
                    storageType))
            {
                return null;
            }

            int depth = TilesetUtil.GetDepth (tileSet);
            Bounds bounds = TilesetUtil.GetBounds (tileSet.root);

            // Any refine value other than a case-insensitive "ADD" leaves the mode at REPLACE,
            // including a missing or empty value and unknown strings.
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

            // Use the given applyingMaterial if provided. Otherwise, we up a default one (DepthMask)
            Material material = applyingMaterial == null
                ? new Material (Shader.Find ("DepthMask"))
                : applyingMaterial;

            GameObject rootObj = new GameObject ("MeshSetRoot");
            rootObj.transform.SetParent (parentTransform);
            rootObj.transform.localPosition = Vector3.zero;
            rootObj.transform.localRotation = Quaternion.identity;
            // Keeps the root and its voxel tree out of the Hierarchy window and out of saved
            // scenes.
            rootObj.hideFlags = HideFlags.HideAndDontSave;

            MeshSetBehaviour msb = rootObj.gameObject.AddComponent<MeshSetBehaviour> ();

            // Setup must run before CreateVoxel, because Voxel.Init reads the material and
            // distance-size ratio from the behaviour.
            msb.Setup (zipHandle, depth, mode, withCollider, withOcclusion, material);

            Vector3 translation = Vector3.zero;

            // Only a transform with at least 16 elements is read for a translation. Otherwise the
            // root voxel sits at the root object's origin.
            if (tileSet.root.transform != null && tileSet.root.transform.Length >= 16)
            {
                translation = TilesetUtil.GetTranslation (tileSet.root.transform);
            }

            Voxel root = CreateVoxel (msb, rootObj.transform, tileSet.root, 0,
                translation, bounds, 0, wrapper);

            msb.AssignRootVoxel (root);
            // Starts the root's native content load right away instead of waiting for its first
            // render callback, which is where the point-cloud path first loads its root.
            root.LoadVoxel ();

            return rootObj;
        }

        /// <summary>
        /// Creates one MeshVoxel as a child of parent. The name encodes depth and child index, so
        /// depth 2 and index 5 give "Voxel_02_05".
        /// </summary>
        private static Voxel CreateVoxel (VoxelTree tree,
            Transform parent,
            PCTile tile,
            int depth,
            Vector3 localPosition,
            Bounds voxelBounds,
            int childIndex,
            IVuforiaWrapper wrapper)
        {
            GameObject voxelObj = new GameObject (
                string.Format ("Voxel_{0:00}_{1:00}", depth, childIndex));
            MeshVoxel mv = voxelObj.AddComponent<MeshVoxel> ();

            mv.Init (tree, parent, tile, depth, localPosition, voxelBounds, wrapper);

            return mv;
        }
    }

    /// <summary>
    /// This class provides a utility to load and visualize Vuforia MeshSet
    /// </summary>
    public class MeshSetModelCreator
    {
        /// <summary>
        /// Loads a MeshSet attached to an ImageTarget, Model Target, Cylinder Target, Cuboid Target, or one of the Tiny Target types
        /// </summary>
        public static GameObject LoadMeshSet (string datasetName,
            string path,
            Transform parentTransform,
            DataSet.StorageType storageType = DataSet.StorageType.STORAGE_APPRESOURCE,
            bool withCollider = false,
            bool withOcclusion = false,
            Material applyingMaterial = null)
        {
            // Reorders the public arguments into Load's parameter order. Storage defaults to the
            // app's resources.
            return MeshSetLoaderUtility.Load (datasetName, path, parentTransform, withCollider,
                withOcclusion, storageType, applyingMaterial);
        }
    }
}
