/*
 * Serializable data classes that hold a parsed tileset: asset info, extras, a root tile and,
 * recursively, its child tiles with bounding volumes, transforms, refine mode and content URI.
 * TilesetUtil.LoadJsonFile yields a PCTileSet, which the loaders and voxels then read.
 */
using System;

namespace Vuforia
{
    [Serializable]
    internal class PCAdditionalInfo
    {
        public float spacing;
        public float[] bounds;
        public long points;
    }

    [Serializable]
    internal class PCAsset
    {
        public string version;
    }

    [Serializable]
    internal class PCBoundingVolume
    {
        public float[] box;
        public float[] region;
        public float[] sphere;
    }

    [Serializable]
    internal class PCContentUrl
    {
        public string uri;
    }

    [Serializable]
    internal class PCTile
    {
        public float geometricError;
        /// <summary>
        /// The loaders and Voxel.CreateChildren read a translation from this only when it has at
        /// least 16 elements.
        /// </summary>
        public float[] transform;
        public PCBoundingVolume boundingVolume;
        /// <summary>
        /// Matched case-insensitively against "REPLACE" and "ADD" on the root tile only.
        /// </summary>
        public string refine;
        /// <summary>
        /// A null content or an empty uri makes the voxel NO_CONTENT.
        /// </summary>
        public PCContentUrl content;
        public PCTile[] children;
    }

    [Serializable]
    internal class PCTileSet
    {
        public PCAsset asset;
        public PCAdditionalInfo extras;
        public float geometricError;
        public PCTile root;
    }
}
