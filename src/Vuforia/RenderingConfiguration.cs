/*
 * Lists the pixel formats whose camera frames can take the command-buffer video background path.
 * Callers test a format against this set and switch to another format when the test fails.
 */
using System.Collections.Generic;

namespace Vuforia
{
    internal static class RenderingConfiguration
    {
        static readonly HashSet<PIXEL_FORMAT> sCommandBufferSupportedPixelFormats =
            new HashSet<PIXEL_FORMAT>
            {
                PIXEL_FORMAT.GRAYSCALE,
                PIXEL_FORMAT.NV12,
                PIXEL_FORMAT.NV21,
                PIXEL_FORMAT.RGB565,
                PIXEL_FORMAT.RGB888,
                PIXEL_FORMAT.RGBA8888,
                PIXEL_FORMAT.YUV420P,
                PIXEL_FORMAT.YV12
            };

        public static bool IsTextureFormatSupportedByCommandBuffer(PIXEL_FORMAT pixelFormat)
        {
            return sCommandBufferSupportedPixelFormats.Contains(pixelFormat);
        }
    }
}
