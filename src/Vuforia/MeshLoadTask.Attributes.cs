using UnityEngine;

namespace Vuforia
{
    internal partial class MeshLoadTask
    {
        /// <summary>
        /// Copies vertexCount Vector3 values out of native memory. The byte count is vertexCount *
        /// 12, so 100 vertices copy 1200 bytes, and vertexCount must not exceed the native
        /// attribute's length.
        /// </summary>
        private unsafe Vector3[] GetAttributeDataVertices(void* attributeListPointer, int attributeType, int vertexCount, IVuforiaWrapper wrapper)
        {
            void* attributePointer = new System.IntPtr().ToPointer();
            void* attributeData = new System.IntPtr().ToPointer();
            Vector3[] vertices = new Vector3[vertexCount];

            wrapper.GetElementByAttribute(attributeListPointer, attributeType, &attributePointer);
            wrapper.GetAttributeGetAttributeData(attributePointer, &attributeData);

            // fixed pins the array so the garbage collector cannot move it while native code
            // writes into it.
            fixed (Vector3* destination = vertices)
            {
                wrapper.CopyAttributeArrayData(attributeData, destination, vertexCount * sizeof(Vector3));
            }

            return vertices;
        }

        private unsafe int[] GetAttributeDataTriangles(void* meshSetPointer, int triangleCount, IVuforiaWrapper wrapper)
        {
            void* indexData = new System.IntPtr().ToPointer();
            // Three indices per triangle. For example, 10 triangles copy 30 ints, or 120 bytes.
            int[] triangles = new int[triangleCount * 3];

            wrapper.GetMeshGetIndices(meshSetPointer, &indexData);

            fixed (int* destination = triangles)
            {
                wrapper.CopyAttributeArrayData(indexData, destination, triangles.Length * sizeof(int));
            }

            return triangles;
        }
    }
}
