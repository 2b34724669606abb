/*
 * Reports whether geometry shaders are usable: false on Metal, true on every other graphics API.
 * Material choice depends on this.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Vuforia
{
    internal static class PCShaderSupportUtil
    {
        internal static bool IsGeometryShaderSupported ()
        {
            switch (SystemInfo.graphicsDeviceType)
            {
                case GraphicsDeviceType.Metal:
                    return false;

                default:
                    return true;
            }
        }
    }
}
