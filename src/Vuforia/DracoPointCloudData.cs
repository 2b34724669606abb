/*
 * Plain holder for one decoded point cloud's positions, per-point colors and normals.
 */
using UnityEngine;

namespace Vuforia
{
    internal class DracoPointCloudData
    {
        internal Vector3[] vertices;
        internal DracoPointCloudColor[] colors;
        internal Vector3[] normals;
    }
}
