/*
 * A trackable exposing a mesh with a revision number, a local position, and a parent and children
 * of the same type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface SmartTerrainTrackable : Trackable
    {
        int MeshRevision { get; }

        Mesh GetMesh();

        Vector3 LocalPosition { get; }

        SmartTerrainTrackable Parent { get; }

        IEnumerable<SmartTerrainTrackable> Children { get; }
    }
}
