/*
 * Decides whether the video background must use legacy rendering for a given graphics API and
 * camera pixel format. The API table lists every supported API, and its value says whether that
 * API forces legacy rendering. An API missing from the table makes the check throw. For a
 * supported API, legacy rendering is chosen when the API forces it or when the pixel format is
 * outside the command-buffer set.
 */
using System;
using System.Collections.Generic;

using UnityEngine.Rendering;

namespace Vuforia
{
    internal static class LegacyRenderingConfiguration
    {
        static readonly Dictionary<GraphicsDeviceType, bool> sUseLegacyRendering = new Dictionary<GraphicsDeviceType, bool>
        {
            { GraphicsDeviceType.OpenGLES2, true },
            { GraphicsDeviceType.OpenGLES3, false },
            { GraphicsDeviceType.Direct3D11, false },
            { GraphicsDeviceType.Direct3D12, false },
            { GraphicsDeviceType.Vulkan, false },
            { GraphicsDeviceType.Metal, true }
        };

        static readonly HashSet<PIXEL_FORMAT> sCommandBufferSupportedPixelFormats = new HashSet<PIXEL_FORMAT>
        {
            PIXEL_FORMAT.GRAYSCALE,
            PIXEL_FORMAT.NV12,
            PIXEL_FORMAT.NV21,
            PIXEL_FORMAT.RGB565,
            PIXEL_FORMAT.RGB888,
            PIXEL_FORMAT.RGBA8888
        };

        public static bool IsLegacyRenderingEnabled(GraphicsDeviceType rendererApi, PIXEL_FORMAT format)
        {
            Guard(rendererApi);

            // Example: Vulkan with RGB888 gives false || false, so command buffers are used, while
            // Vulkan with any format outside the set gives true.
            return sUseLegacyRendering[rendererApi] || !sCommandBufferSupportedPixelFormats.Contains(format);
        }


        static void Guard(GraphicsDeviceType rendererApi)
        {
            // The guard runs first so the dictionary indexer never meets a missing key; for
            // example, OpenGLCore is not listed and throws here.
            if (!sUseLegacyRendering.ContainsKey(rendererApi))
            {
                throw new RendererApiNotSupportedException(string.Format("The renderer API {0} is not supported. Video background rendering is not possible.", rendererApi));
            }
        }

        internal class RendererApiNotSupportedException : Exception
        {
            public RendererApiNotSupportedException(string message) : base(message)
            {
            }
        }
    }
}
