/*
 * Keeps the video background material's texture in step with the camera video mode, and drives the
 * native per-frame video update around each camera render. On a config change it either keeps the
 * current texture or creates a new one. In play mode the new texture is a Unity texture made at
 * once; otherwise the native renderer is asked for a texture, and later pre-render calls poll for
 * its pointer. Pre-render handles Metal buffer setup, the pending texture check, the start of the
 * native update and any scheduled plane refresh; post-render restores Metal targets and finishes
 * the update. Static counters pair one start with one finish per frame across all instances and
 * cameras.
 */
using System;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Updates the native video texture for a native video background path.
    /// </summary>
    internal class NativeVideoTextureUpdater : IVideoTextureUpdater, IVideoBackgroundEventHandler, IDisposable
    {
        readonly Camera mCamera;
        readonly BackgroundPlaneBehaviour mBgPlaneBehaviour;
        readonly Material mVideoBackgroundMaterial;
        readonly IUnityRenderEventBroadcaster mRenderEventBroadcaster;

        /// <summary>
        /// Frame in which the native update was last started. Starting at -1 means the first
        /// pre-render always starts an update, since Time.frameCount is never negative.
        /// </summary>
        static int sFrameCounter = -1;
        /// <summary>
        /// Counts pre-renders in the current frame that are still waiting for their post-render;
        /// shared by all instances.
        /// </summary>
        static int sRenderCounter = 0;

        /// <summary>
        /// Non-null while a native texture request is pending, and cleared once the texture
        /// arrives.
        /// </summary>
        Action<IntPtr> mNativeTextureCreationCallback;
        /// <summary>
        /// Number of remaining pre-render calls that should still push texture info to the
        /// background plane.
        /// </summary>
        int mScheduledBgPlaneUpdates;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="camera"> Camera used to render the video background. </param>
        /// <param name="bgPlaneBehaviour"> BackgroundPlaneBehaviour helping to adjust the bg plane. </param>
        /// <param name="renderEventBroadcaster"> Use this to be notified of rendering events. </param>
        public NativeVideoTextureUpdater(Camera camera, BackgroundPlaneBehaviour bgPlaneBehaviour, IUnityRenderEventBroadcaster renderEventBroadcaster)
        {
            mCamera = camera;
            mBgPlaneBehaviour = bgPlaneBehaviour;
            mRenderEventBroadcaster = renderEventBroadcaster;

            // Each updater owns a material instance built from the configured shader and hands it
            // to the background plane.
            mVideoBackgroundMaterial = new Material(VuforiaConfiguration.Instance.VideoBackground.VideoBackgroundShader);
            bgPlaneBehaviour.Material = mVideoBackgroundMaterial;

            // Registered here for config changes and render events; Dispose undoes both, so
            // callbacks continue until Dispose is called.
            VuforiaARController.Instance.RegisterVideoBgEventHandler(this);

            renderEventBroadcaster.PreRenderEvent += OnPreRender;
            renderEventBroadcaster.PostRenderEvent += OnPostRender;
        }

        /// <summary>
        /// IVideoTextureUpdater methods
        /// </summary>
        public Material GetVideoMaterial()
        {
            return mVideoBackgroundMaterial;
        }

        public void OnPreRender()
        {
            if (VuforiaRenderer.Instance.GetRendererAPI() == VuforiaRenderer.RendererAPI.METAL)
            {
                OnPreRenderSetupMetal(mCamera);
            }
            TextureCreationUpdate();
            StartNativeVideoUpdate();
            UpdateBackgroundPlaneBehaviour();
        }

        public void OnPostRender()
        {
            if (VuforiaRenderer.Instance.GetRendererAPI() == VuforiaRenderer.RendererAPI.METAL)
            {
                OnPostRenderSetupMetal(mCamera);
            }
            FinishNativeVideoUpdate();
        }

        /// <summary>
        /// IVideoBackgroundEventHandler methods
        /// </summary>
        public void OnVideoBackgroundConfigChanged()
        {
            var width = CameraDevice.Instance.GetVideoMode().width;
            var height = CameraDevice.Instance.GetVideoMode().height;

            // If the texture already has the right size, only a plane refresh is scheduled; for
            // example, a 1280×720 mode with a 1280×720 texture skips creation.
            if (!IsNewVideoTextureRequired())
            {
                ScheduleBgPlaneUpdates();
                return;
            }

            // Play mode builds a Texture2D immediately; otherwise creation finishes later, when
            // the native pointer becomes available.
            if (VuforiaRuntimeUtilities.IsPlayMode())
            {
                CreateTexturePlaymode(width, height);
            }
            else
            {
                CreateTextureNative(width, height);
            }
        }

        public void Dispose()
        {
            if (VuforiaARController.Instance != null)
            {
                VuforiaARController.Instance.UnregisterVideoBgEventHandler(this);
            }

            // The renderer's texture is cleared only if it is still this updater's texture.
            ResetNativeExternalTexture();
            mRenderEventBroadcaster.PreRenderEvent -= OnPreRender;
            mRenderEventBroadcaster.PostRenderEvent -= OnPostRender;
        }

        void TextureCreationUpdate()
        {
            if (mNativeTextureCreationCallback == null)
            {
                return;
            }

            // A zero pointer means the texture is not ready, so the callback stays set and polling
            // repeats on the next pre-render.
            var tex = VuforiaWrapper.Instance.RendererTryGetVideoBackgroundTexturePtr();

            if (tex != IntPtr.Zero)
            {
                mNativeTextureCreationCallback(tex);
            }
        }

        bool IsNewVideoTextureRequired()
        {
            var width = CameraDevice.Instance.GetVideoMode().width;
            var height = CameraDevice.Instance.GetVideoMode().height;

            // A new texture is needed when there is none or when either dimension differs from the
            // video mode.
            return mVideoBackgroundMaterial.mainTexture == null
                   || width != mVideoBackgroundMaterial.mainTexture.width
                   || height != mVideoBackgroundMaterial.mainTexture.height;
        }

        /// <summary>
        /// Helper functions
        /// </summary>
        static void StartNativeVideoUpdate()
        {
            // The first pre-render of a frame starts the native update and resets the count to 1;
            // later pre-renders in that frame only add to it. Example: two cameras rendering in
            // frame 10 leave the count at 2.
            if (sFrameCounter != UnityEngine.Time.frameCount)
            {
                VideoBackgroundManager.Instance.StartNativeVideoUpdate();
                sFrameCounter = UnityEngine.Time.frameCount;
                sRenderCounter = 1;
            }
            else
            {
                sRenderCounter++;
            }
        }

        static void FinishNativeVideoUpdate()
        {
            // Each post-render subtracts one, and the native finish runs only at 0, so with two
            // cameras it follows the second post-render.
            sRenderCounter--;
            if (sRenderCounter == 0)
            {
                VideoBackgroundManager.Instance.FinishNativeVideoUpdate();
            }
        }

        static void OnPreRenderSetupMetal(Camera camera)
        {
            var rt = camera.targetTexture;
            // A camera with no target texture draws to the main display, so that display's colour
            // buffer is used.
            var cb = !rt ?
                UnityEngine.Display.main.colorBuffer : rt.colorBuffer;

            VuforiaWrapper.Instance.SetRenderBuffers(cb.GetNativeRenderBufferPtr());
        }

        static void OnPostRenderSetupMetal(Camera camera)
        {
            var rt = camera.targetTexture;
            var cb = !rt ? 
                UnityEngine.Display.main.colorBuffer : rt.colorBuffer;
            
            var db = !rt ? 
                UnityEngine.Display.main.depthBuffer : rt.depthBuffer;
            
            // After rendering, Unity's render target is set back to the camera's colour and depth
            // buffers, and the native side is given the colour buffer again.
            UnityEngine.Graphics.SetRenderTarget(cb, db);
            VuforiaWrapper.Instance.SetRenderBuffers(cb.GetNativeRenderBufferPtr());
        }

        void RequestNativeTextureCreation(int width, int height, Action<IntPtr> onTextureCreated)
        {
            VuforiaWrapper.Instance.RendererRequestNativeTextureCreation((uint) width, (uint) height, 16);

            VuforiaRenderer.Instance.UnityRenderEvent(
                VuforiaRenderer.RenderEvent.RENDERER_CREATE_TEXTURE);
            
            // The callback is stored after the request, so the pointer can arrive only through a
            // later TextureCreationUpdate.
            mNativeTextureCreationCallback = onTextureCreated;
        }

        void OnNativeTextureCreated(int width, int height, IntPtr nativeTexturePtr)
        {
            var tex = CreateUnityTexture(width, height, nativeTexturePtr);
            SetUnityTextureForMaterial(tex);
            SetNativeExternalTexture(tex);
            ScheduleBgPlaneUpdates();

            // Clearing the callback stops polling, so each request leads to one texture.
            mNativeTextureCreationCallback = null;
        }

        void ScheduleBgPlaneUpdates()
        {
            // Set to 2 rather than increased, so repeated scheduling still gives only the next two
            // eligible plane refreshes.
            mScheduledBgPlaneUpdates = 2;
        }

        void CreateTextureNative(int width, int height)
        {
            // Width and height are captured now, so the texture uses the mode at request time even
            // if the mode changes before the pointer arrives.
            Action<IntPtr> doCreateTexture = (ptr) => OnNativeTextureCreated(width, height, ptr);
            RequestNativeTextureCreation(width, height, doCreateTexture);
        }

        void CreateTexturePlaymode(int width, int height)
        {
            // The linear flag follows the project's active colour space.
            var linear = QualitySettings.activeColorSpace == ColorSpace.Linear;
            var tex = new Texture2D(width, height, TextureFormat.RGBA32, false, linear);
            ConfigureUnityTexture(tex);
            SetUnityTextureForMaterial(tex);
            SetNativeExternalTexture(tex);
            ScheduleBgPlaneUpdates();
        }

        static Texture2D CreateUnityTexture(int width, int height, IntPtr nativeTexturePtr)
        {
            var linear = QualitySettings.activeColorSpace == ColorSpace.Linear;
            // Wraps the existing native texture in a Unity texture without mipmaps, rather than
            // creating new texture data.
            var tex = Texture2D.CreateExternalTexture(width, height, TextureFormat.RGBA32, false, linear,
                nativeTexturePtr);
            ConfigureUnityTexture(tex);
            return tex;
        }

        static void ConfigureUnityTexture(Texture texture)
        {
            texture.filterMode = FilterMode.Bilinear;
            texture.wrapMode = TextureWrapMode.Clamp;
            texture.anisoLevel = 0;
        }

        void SetUnityTextureForMaterial(Texture texture)
        {
            mVideoBackgroundMaterial.mainTexture = texture;
        }

        static void SetNativeExternalTexture(Texture texture)
        {
            if (!SetNativeExternalTextureInWrapper(VuforiaRenderer.Instance.GetRendererAPI(), texture))
            {
                Debug.LogError("Failed to set VideoBackgroundTexturePtr.");
            }
        }

        static bool SetNativeExternalTextureInWrapper(VuforiaRenderer.RendererAPI api, Texture texture)
        {
            // Metal and Direct3D 11 receive the texture through the pointer setter; all other APIs
            // use the texture setter.
            if (api == VuforiaRenderer.RendererAPI.METAL ||
                api == VuforiaRenderer.RendererAPI.DIRECTX3D11)
            {
                return VuforiaRenderer.Instance.SetVideoBackgroundTexturePtr(texture);
            }

            return VuforiaRenderer.Instance.SetVideoBackgroundTexture(texture);
        }

        void ResetNativeExternalTexture()
        {
            // Prevents clearing a texture that something else has installed in the renderer since.
            if (VuforiaRenderer.Instance.VideoBackgroundTexture == mVideoBackgroundMaterial.mainTexture)
            {
                SetNativeExternalTextureInWrapper(VuforiaRenderer.Instance.GetRendererAPI(), null);
            }
        }

        void UpdateBackgroundPlaneBehaviour()
        {
            // The update is skipped when none is scheduled, when no video info is available yet,
            // or when rendering states are being discarded. The count is not reduced in those
            // cases, so the refresh is retried on the next pre-render.
            if (mScheduledBgPlaneUpdates <= 0
                || !VuforiaRenderer.Instance.IsVideoBackgroundInfoAvailable()
                || VideoBackgroundManager.Instance.IsDiscardingRenderingStates())
            {
                return;
            }

            var textureInfo = VuforiaRenderer.Instance.GetVideoTextureInfo();

            var imageSize = new Vector2(textureInfo.imageSize.x, textureInfo.imageSize.y);
            var textureSize = new Vector2(textureInfo.textureSize.x, textureInfo.textureSize.y);

            mBgPlaneBehaviour.OnVideoBackgroundConfigChanged(imageSize, textureSize);

            // Reduced only after the plane has actually been updated.
            mScheduledBgPlaneUpdates--;
        }
    }
}
