/*
 * Converts a flat array of 16 floats into a Unity Matrix4x4 and extracts position, rotation and
 * per-axis scale from such a matrix. The array is read column by column, so elements 12 to 14 fill
 * the fourth column, which GetPosition reads as the translation.
 */
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// Utility class that provides methods to extract data from a matrix.
    /// </summary>
    internal static class MatrixUtil
    {
        public static Matrix4x4 MatrixFromArray(float[] array)
        {
            // Column-major fill: array[4*c + r] goes to row r, column c, so array[13] becomes m13.
            // An array shorter than 16 elements throws IndexOutOfRangeException.
            return new Matrix4x4
            {
                m00 = array[0],
                m10 = array[1],
                m20 = array[2],
                m30 = array[3],
                m01 = array[4],
                m11 = array[5],
                m21 = array[6],
                m31 = array[7],
                m02 = array[8],
                m12 = array[9],
                m22 = array[10],
                m32 = array[11],
                m03 = array[12],
                m13 = array[13],
                m23 = array[14],
                m33 = array[15]
            };
        }

        public static Quaternion GetRotation(Matrix4x4 matrix)
        {
            // Uses the third column as the forward direction and the second as the up direction,
            // so the rotation is rebuilt from the matrix's z and y axes. LookRotation depends only
            // on their directions, so scale in those columns does not change the result.
            return Quaternion.LookRotation(matrix.GetColumn(2), matrix.GetColumn(1));
        }

        public static Vector3 GetPosition(Matrix4x4 matrix)
        {
            return new Vector3(matrix.m03, matrix.m13, matrix.m23);
        }

        public static Vector3 GetScale(Matrix4x4 matrix)
        {
            // Each scale is the length of the first three entries of a matrix row, so a row of 2,
            // 0, 0 gives 2.
            var scaleX = Mathf.Sqrt(
                (matrix.m00 * matrix.m00) + (matrix.m01 * matrix.m01) + (matrix.m02 * matrix.m02));
            var scaleY = Mathf.Sqrt(
                (matrix.m10 * matrix.m10) + (matrix.m11 * matrix.m11) + (matrix.m12 * matrix.m12));
            var scaleZ = Mathf.Sqrt(
                (matrix.m20 * matrix.m20) + (matrix.m21 * matrix.m21) + (matrix.m22 * matrix.m22));

            return new Vector3(scaleX, scaleZ, scaleY);
        }
    }
}
