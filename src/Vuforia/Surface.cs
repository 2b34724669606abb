/*
 * A smart-terrain trackable adding a NavMesh, boundaries as an int array, a rectangular bounding
 * box and an area.
 */
using UnityEngine;

namespace Vuforia
{
    public interface Surface : SmartTerrainTrackable, Trackable
    {
        Mesh GetNavMesh();

        int[] GetMeshBoundaries();

        Rect BoundingBox { get; }

        float GetArea();
    }
}
