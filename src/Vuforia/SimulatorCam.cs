/*
 * Stands in for a webcam while the simulator runs. It reports that it is never playing, never
 * updated and has no texture size available, and its start, stop, render and update calls do
 * nothing. Width, height and the resampled size all come from the one stored video mode value.
 */
using UnityEngine;

namespace Vuforia
{
    internal class SimulatorCam : IWebCam
    {
        CameraDevice.VideoModeData mVideoModeData;

        bool IWebCam.DidUpdateThisFrame => false;

        bool IWebCam.IsPlaying => false;

        int IWebCam.ActualWidth => mVideoModeData.width;

        int IWebCam.ActualHeight => mVideoModeData.height;

        bool IWebCam.IsTextureSizeAvailable => false;

        VuforiaRenderer.Vec2I IWebCam.ResampledTextureSize =>
            new VuforiaRenderer.Vec2I(mVideoModeData.width, mVideoModeData.height);

        void IWebCam.StartCamera()
        {
        }

        void IWebCam.StopCamera()
        {
        }

        void IWebCam.ResetPlaying()
        {
        }

        Color32[] IWebCam.GetPixels32AndBufferFrame()
        {
            // An empty array rather than null is returned, so callers can iterate the pixel buffer
            // without a null check.
            return new Color32[0];
        }

        void IWebCam.RenderFrame(int frameIndex)
        {
        }

        CameraDevice.VideoModeData IWebCam.GetVideoMode()
        {
            return mVideoModeData;
        }

        bool IWebCam.IsRendererDirty()
        {
            return false;
        }

        void IWebCam.Update()
        {
        }

        void IWebCam.OnDestroy()
        {
        }
    }
}
