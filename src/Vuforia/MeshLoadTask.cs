/*
 * Loads one mesh tile from the zip handle through the native wrapper and converts it to Unity's
 * conventions. Execute always finishes through SetDone. It hands over either the decoded mesh or a
 * one-vertex placeholder when fewer than three vertices came back.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Vuforia
{
    internal partial class MeshLoadTask : FileIOTask
    {
        private static readonly string FILE_EXTENSION = ".b3dm";
        internal override void Execute(IVuforiaWrapper wrapper, IntPtr zipHandle)
        {
            DracoMeshData data = ReadTileMesh(FileName, wrapper, zipHandle);
            // Fewer than three vertices cannot form a triangle. A failed load also lands here,
            // because ReadTileMesh then returns empty arrays.
            if (data != null && data.vertices != null && data.vertices.Length >= 3)
            {
                SetDone(data);
                return;
            }
            // Placeholder of one vertex at the origin and a single index 0, so the task completes
            // instead of failing.
            data = new DracoMeshData();
            data.triangles = new int[1];
            data.vertices = new [] { Vector3.zero };
            SetDone(data);
        }

        private unsafe DracoMeshData ReadTileMesh(string filePath, IVuforiaWrapper wrapper, IntPtr zipHandle)
        {
            void* meshSetPtr = new IntPtr().ToPointer();
            void* attributeListPtr = new IntPtr().ToPointer();
            uint offset = 0;
            // The ANSI copy of the path is needed only for the load call and is freed straight
            // after it.
            IntPtr path = Marshal.StringToHGlobalAnsi(filePath);
            int result = wrapper.LoadMeshSetTile(&meshSetPtr, zipHandle.ToPointer(), (char*)path.ToPointer(), &offset);
            Marshal.FreeHGlobal(path);
            if (result == 0)
            {
                return new DracoMeshData { triangles = new int[0], vertices = new Vector3[0] };
            }
            int vertexCount = 0;
            int triangleCount = 0;
            wrapper.GetMeshVertexCount(meshSetPtr, &vertexCount);
            wrapper.GetMeshTriangleCount(meshSetPtr, &triangleCount);
            wrapper.GetMeshGetAttributeList(meshSetPtr, &attributeListPtr);
            Vector3[] vertices = GetAttributeDataVertices(attributeListPtr, 0, vertexCount, wrapper);
            ChangeNativeTransformToUnity(ref vertices);
            int[] triangles = GetAttributeDataTriangles(meshSetPtr, triangleCount, wrapper);
            ChangeNativeTransformToUnity(ref triangles);

            DracoMeshData data = new DracoMeshData
            {
                vertices = vertices,
                triangles = triangles
            };

            wrapper.DestroyMeshSet(meshSetPtr);

            return data;
        }

        /// <summary>
        /// Negates x, mirroring every vertex: (1, 2, 3) becomes (-1, 2, 3).
        /// </summary>
        private void ChangeNativeTransformToUnity(ref Vector3[] vertices)
        {
            for (int i = 0; i < vertices.Length; ++i)
            {
                vertices[i] = new Vector3(-vertices[i].x, vertices[i].y, vertices[i].z);
            }
        }

        /// <summary>
        /// Mirroring flips each triangle's winding, so the first and third index of every triple
        /// are swapped to restore it: (0, 1, 2) becomes (2, 1, 0). Indices past the last full
        /// triple are left untouched.
        /// </summary>
        private void ChangeNativeTransformToUnity(ref int[] triangles)
        {
            for (int i = 0; i < triangles.Length / 3; ++i)
            {
                int tmp = triangles[i * 3];
                triangles[i * 3] = triangles[i * 3 + 2];
                triangles[i * 3 + 2] = tmp;
            }
        }
    }
}
