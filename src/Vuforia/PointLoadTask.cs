/*
 * Reads one point-cloud tile from the zip handle through the native wrapper. Positions and normals
 * come from attribute indices 0 and 1, and colors from the color attribute. The axes are then
 * converted to Unity's and the native object is released. Execute reports the result through
 * SetDone, or through SetFailed when IsNull is true for it.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Vuforia
{
    internal partial class PointLoadTask : FileIOTask
    {
        internal override void Execute(IVuforiaWrapper wrapper, System.IntPtr zipHandle)
        {
            ColoredPointCloudData data = ReadTilePoints(FileName, wrapper, zipHandle);
            if (!data.IsNull())
            {
                SetDone(data);
                return;
            }

            SetFailed();
        }

        private unsafe ColoredPointCloudData ReadTilePoints(string filePath, IVuforiaWrapper wrapper, System.IntPtr zipHandle)
        {
            PointCloudLoadingEnums.CsResult result;
            void* pointCloudPtr = new System.IntPtr().ToPointer();
            void* attributeListPtr = new System.IntPtr().ToPointer();
            uint offset = 0;
            int vertexCount = 0;

            // The ANSI copy of the path lives only for the load call.
            System.IntPtr path = Marshal.StringToHGlobalAnsi(filePath);
            result = (PointCloudLoadingEnums.CsResult)wrapper.LoadPointCloudTile(&pointCloudPtr, zipHandle.ToPointer(), (char*)path.ToPointer(), &offset);
            Marshal.FreeHGlobal(path);

            if (result == PointCloudLoadingEnums.CsResult.CS_FAILED)
            {
                // A failed load yields empty arrays rather than null.
                return new ColoredPointCloudData { PointPosition = new Vector3[0], PointNormal = new Vector3[0], PointColor = new Color32[0] };
            }

            wrapper.GetVertexCount(pointCloudPtr, &vertexCount);
            wrapper.GetAttributeList(pointCloudPtr, &attributeListPtr);
            Vector3[] positions = GetAttributeDataInVector3(attributeListPtr, 0, vertexCount, wrapper);
            Vector3[] normals = GetAttributeDataInVector3(attributeListPtr, 1, vertexCount, wrapper);
            ChangeNativeTransformToUnity(ref positions);
            ChangeNativeTransformToUnity(ref normals);
            Color32[] color = GetAttributeDataInColor(attributeListPtr, vertexCount, wrapper);

            ColoredPointCloudData data = new ColoredPointCloudData
            {
                PointPosition = positions,
                PointNormal = normals,
                PointColor = color
            };

            // Released only after all attributes have been copied into managed arrays.
            wrapper.DestroyPointCloudPointer(pointCloudPtr);

            return data;
        }

        /// <summary>
        /// Maps native (x, y, z) to (-x, z, -y), so native z becomes Unity's up axis: (1, 2, 3)
        /// becomes (-1, 3, -2). Normals get the same mapping so they stay aligned with the
        /// positions.
        /// </summary>
        private void ChangeNativeTransformToUnity(ref Vector3[] vertices)
        {
            for (int i = 0; i < vertices.Length; ++i)
            {
                vertices[i] = new Vector3(-vertices[i].x, vertices[i].z, -vertices[i].y);
            }
        }

        private unsafe Color32[] GetAttributeDataInColor(void* attributeListPointer, int vertexCount, IVuforiaWrapper wrapper)
        {
            void* colorAttributePointer = new System.IntPtr().ToPointer();
            int attributeType = 0;

            // Looks the color attribute up by kind (code 2), not by index like positions and
            // normals.
            wrapper.GetElementByAttribute(attributeListPointer, (int)PointCloudLoadingEnums.PCAttributeType.ATTRIBUTE_COLOR, &colorAttributePointer);
            wrapper.GetAttributeType(colorAttributePointer, &attributeType);

            return GetColorArray(colorAttributePointer, vertexCount, wrapper);
        }

        private unsafe Color32[] GetColorArray(void* colorAttributePointer, int vertexCount, IVuforiaWrapper wrapper)
        {
            // Colors are packed RGB, three bytes per vertex, so n vertices need 3n bytes.
            byte[] colors = new byte[vertexCount * 3];
            void* colorArray = new System.IntPtr().ToPointer();
            wrapper.GetAttributeGetAttributeData(colorAttributePointer, &colorArray);

            // Pinning the byte array lets the native copy write straight into it.
            fixed (byte* destination = colors)
            {
                Marshal.UnsafeAddrOfPinnedArrayElement(colors, 0);
                wrapper.CopyAttributeArrayData(colorArray, destination, vertexCount * 3);
            }

            Color32[] color32 = new Color32[vertexCount];
            for (int i = 0; i < colors.Length; i += 3)
            {
                // Each triple becomes an opaque color: bytes 10, 20, 30, 40, 50, 60 give (10, 20,
                // 30, 255) and (40, 50, 60, 255).
                color32[i / 3] = new Color32(colors[i], colors[i + 1], colors[i + 2], 255);
            }

            return color32;
        }
    }
}
