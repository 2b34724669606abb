/*
 * Integer codes shared with the native point-cloud loader for attribute kinds, element data types
 * and call results. Members count up from the first, so ATTRIBUTE_COLOR is 2.
 */
namespace Vuforia
{
    internal class PointCloudLoadingEnums
    {
        internal enum PCAttributeType
        {
            ATTRIBUTE_UNKNOWN = -1,
            ATTRIBUTE_POSITION,
            ATTRIBUTE_NORMAL,
            ATTRIBUTE_COLOR,
            ATTRIBUTE_TEXCOORD,
            ATTRIBUTE_GENERIC,
        };

        internal enum PCAttributeDataType
        {
            TYPE_UNKNOWN = -1,
            TYPE_INT8,
            TYPE_UINT8,
            TYPE_INT16,
            TYPE_UINT16,
            TYPE_INT32,
            TYPE_UINT32,
            TYPE_INT64,
            TYPE_UINT64,
            TYPE_FLOAT32,
            TYPE_FLOAT64,
        };

        internal enum CsResult
        {
            /// <summary>
            /// PointLoadTask casts the native load result to this, so 0 means failure.
            /// </summary>
            CS_FAILED = 0,
            CS_SUCCESS,
        };
    }
}
