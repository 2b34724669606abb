using UnityEngine;

namespace Vuforia
{
    internal partial class PointLoadTask
    {
        /// <summary>
        /// Copies vertexCount Vector3 values, 12 bytes each, from the native attribute into a new
        /// array. For example, 100 vertices give 1200 bytes. The array is pinned only during the
        /// copy.
        /// </summary>
        private unsafe Vector3[] GetAttributeDataInVector3(void* attributeListPointer, int attributeType, int vertexCount, IVuforiaWrapper wrapper)
        {
            void* attributePointer = new System.IntPtr().ToPointer();
            void* attributeData = new System.IntPtr().ToPointer();
            Vector3[] values = new Vector3[vertexCount];

            wrapper.GetElementByAttribute(attributeListPointer, attributeType, &attributePointer);
            wrapper.GetAttributeGetAttributeData(attributePointer, &attributeData);

            fixed (Vector3* destination = values)
            {
                wrapper.CopyAttributeArrayData(attributeData, destination, vertexCount * sizeof(Vector3));
            }

            return values;
        }
    }
}
