/*
 * Feeds camera frames into the video background. It builds one Texture2D per definition for the
 * camera's pixel format, binds them to a shader material, and on each pre-render copies the native
 * image buffers into them. A command buffer on the camera then blits that material into a render
 * texture, which is handed to the renderer as the video background. Setup happens only through the
 * video-background config callback, which tears everything down and rebuilds it, so the textures
 * and command buffer follow the current video mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace Vuforia
{
    internal class RawPtrVideoTextureUpdater : IVideoTextureUpdater
    {
        /// <summary>
        /// These are all the format keywords; setup enables one of them and disables the rest.
        /// </summary>
        static readonly string[] sShaderKeywords = { RGB_KEYWORD, YUVN21_KEYWORD, YUVN12_KEYWORD, YUVN420P_KEYWORD, YUVYV12_KEYWORD};

        const string RGB_KEYWORD = "VUFORIA_RGB";
        const string YUVN21_KEYWORD = "VUFORIA_YUVNV21";
        const string YUVN12_KEYWORD = "VUFORIA_YUVNV12";
        const string YUVN420P_KEYWORD = "VUFORIA_YUV420P";
        const string YUVYV12_KEYWORD = "VUFORIA_YUVYV12";
        /// <summary>
        /// Used when the camera's native format is not in the command-buffer supported set.
        /// </summary>
        const PIXEL_FORMAT DEFAULT_NATIVE_PIXEL_FORMAT = PIXEL_FORMAT.RGB565;

        /// <summary>
        /// Maps the chosen pixel format to its shader keyword; the three RGB formats share one
        /// keyword.
        /// </summary>
        static readonly Dictionary<PIXEL_FORMAT, string> sShaderWordLookup = new Dictionary<PIXEL_FORMAT, string>
        {
            { PIXEL_FORMAT.RGBA8888, RGB_KEYWORD},
            { PIXEL_FORMAT.RGB888, RGB_KEYWORD},
            { PIXEL_FORMAT.RGB565, RGB_KEYWORD},
            { PIXEL_FORMAT.NV21, YUVN21_KEYWORD},
            { PIXEL_FORMAT.NV12, YUVN12_KEYWORD},
            { PIXEL_FORMAT.YUV420P, YUVN420P_KEYWORD},
            { PIXEL_FORMAT.YV12, YUVYV12_KEYWORD}
        };

        readonly Material mVideoBackgroundMaterial;
        readonly BackgroundPlaneBehaviour mBgPlaneBehaviour;
        readonly IUnityRenderEventBroadcaster mRenderEventBroadcaster;
        CommandBuffer mCommandBuffer;
        readonly Camera mCamera;
        /// <summary>
        /// This is the per-frame copy step. It stays a no-op until setup succeeds and again after
        /// teardown, so pre-render calls in between do nothing.
        /// </summary>
        Action mUpdateTextureAction = () => { };

        public RawPtrVideoTextureUpdater(BackgroundPlaneBehaviour bgPlaneBehaviour,
                                         IUnityRenderEventBroadcaster renderEventBroadcaster,
                                         Camera camera)
        {
            mBgPlaneBehaviour = bgPlaneBehaviour;
            mRenderEventBroadcaster = renderEventBroadcaster;
            mCamera = camera;
            // The material is null when no shader is configured, and Init then returns without
            // setting anything up.
            mVideoBackgroundMaterial = CreateMaterial();
            bgPlaneBehaviour.Material = mVideoBackgroundMaterial;
            // The constructor creates no textures; texture setup waits for this callback.
            VuforiaARController.Instance.RegisterVideoBgConfigChangedCallback(OnVideoBackgroundConfigChanged);
        }

        public void OnPreRender()
        {
            mUpdateTextureAction();
        }

        public void OnPostRender()
        {
        }

        public void Dispose()
        {
            Deinit();
            VuforiaARController.Instance.UnregisterVideoBgConfigChangedCallback(OnVideoBackgroundConfigChanged);
        }

        void Init()
        {
            if (mVideoBackgroundMaterial == null)
            {
                return;
            }

            var videoModeData = CameraDevice.Instance.GetVideoMode();
            var imageWidth = videoModeData.width;
            var imageHeight = videoModeData.height;

            // Unsupported native formats fall back to RGB565, and the chosen format is also the
            // one the camera is asked to deliver.
            var nativePixelFormat = (PIXEL_FORMAT) videoModeData.format;
            if (!RenderingConfiguration.IsTextureFormatSupportedByCommandBuffer(nativePixelFormat))
            {
                nativePixelFormat = DEFAULT_NATIVE_PIXEL_FORMAT;
            }

            // A zero dimension stops setup after logging. Since Deinit has already run, no
            // textures are updated and no command buffer is attached until the next config change.
            if (imageWidth == 0 || imageHeight == 0)
            {
                Debug.LogErrorFormat("CommandBuffer not initialized due to invalid image size: {0}x{1}", imageWidth,
                                      imageHeight);
                return;
            }

            SetupTextureUpdating(imageWidth, imageHeight, nativePixelFormat, mVideoBackgroundMaterial);

            // The image size serves as both aspect arguments; for example, a 640x480 mode passes
            // (640, 480) twice.
            var currentVideoBgAspect = new Vector2(imageWidth, imageHeight);
            mBgPlaneBehaviour.OnVideoBackgroundConfigChanged(currentVideoBgAspect, currentVideoBgAspect);

            // Init runs only after Deinit has removed this handler, so each rebuild leaves exactly
            // one subscription.
            mRenderEventBroadcaster.PreRenderEvent += OnPreRender;
        }

        void Deinit()
        {
            // Removing a handler that was never added has no effect, so Deinit can run before any
            // Init.
            mRenderEventBroadcaster.PreRenderEvent -= OnPreRender;
            mUpdateTextureAction = () => { };
            if (mCommandBuffer != null)
            {
                // This only detaches the buffer from the camera; the next Init creates a new
                // buffer and render texture.
                mCamera.RemoveCommandBuffer(CameraEvent.AfterImageEffects, mCommandBuffer);
            }
        }

        static void UpdateTextures(IList<TextureData> textures, int width, int height, PIXEL_FORMAT format)
        {
            // The loop index is passed as the last argument, so texture i receives the buffer
            // returned for index i.
            for (var i = 0; i < textures.Count; i++)
            {
                var texturePtr = VuforiaWrapper.Instance.RendererGetImagePtr(width, height, (int) format, i);
                // A zero pointer leaves that texture holding its previous contents for this frame.
                if (texturePtr == IntPtr.Zero)
                {
                    continue;
                }
                // Exactly the byte size measured at creation is copied, so the native buffer must
                // hold at least that many bytes.
                var bufferLength = textures[i].BufferLength;
                textures[i].Texture.LoadRawTextureData(texturePtr, bufferLength);
                // Apply uploads the loaded bytes to the GPU.
                textures[i].Texture.Apply();
            }
        }

        void SetupTextureUpdating(int imageWidth, int imageHeight, PIXEL_FORMAT nativePixelFormat,
                                  Material backgroundMaterial)
        {
            // Each definition gives one texture's size and format, and the shader property it
            // binds to.
            var textureDefs =
                CommandBufferTextureDefinitionsProvider.GetTextureDefinitions(imageWidth, imageHeight, nativePixelFormat);

            var textures = new List<TextureData>();
            foreach (var textureDef in textureDefs)
            {
                var texture = CreateTexture(textureDef.Width, textureDef.Height, textureDef.TextureFormat);

                backgroundMaterial.SetTexture(textureDef.ShaderTextureName, texture);
                // The raw byte length is recorded once here, so the per-frame copy does not query
                // it.
                textures.Add(new TextureData(texture, texture.GetRawTextureData().Length));
            }

            // The closure captures this setup's list and dimensions; OnPreRender runs it each
            // frame until Deinit replaces it.
            mUpdateTextureAction = () => { UpdateTextures(textures, imageWidth, imageHeight, nativePixelFormat); };

            EnableShaderKeyword(backgroundMaterial, sShaderWordLookup[nativePixelFormat]);

            SetVideoBackgroundRenderingData(nativePixelFormat, imageWidth, imageHeight);

            CameraDevice.Instance.EnableNativeFrameFormat(nativePixelFormat, true);

            // The render target takes the size of the first texture.
            InitializeCommandBuffer(backgroundMaterial, textures[0].Texture.width, textures[0].Texture.height);
        }

        void InitializeCommandBuffer(Material backgroundMaterial, int width, int height)
        {
            // Zero depth bits make this a colour-only target for the blit.
            var texture = new RenderTexture(width, height, 0);

            mCommandBuffer = new CommandBuffer();
            mCommandBuffer.SetRenderTarget(texture);
            // The blit draws the background material, with the textures bound above, into the
            // render texture.
            mCommandBuffer.Blit(null, texture, backgroundMaterial);

            // The buffer runs after image effects each time this camera renders.
            mCamera.AddCommandBuffer(CameraEvent.AfterImageEffects, mCommandBuffer);
            VuforiaRenderer.Instance.SetVideoBackgroundTexture(texture);
        }

        static void SetVideoBackgroundRenderingData(PIXEL_FORMAT format, int width, int height)
        {
            VuforiaRenderer.Instance.SetNativeTextureData(format, width, height);
        }

        static void EnableShaderKeyword(Material mat, string keyword)
        {
            // Keywords outside the known set throw before the material is changed.
            if (sShaderKeywords.All(k => k != keyword))
            {
                throw new Exception($"Invalid Shader Keyword {keyword}");
            }

            mat.EnableKeyword(keyword);

            // Disabling the others leaves exactly one format variant active, even when the format
            // changed since the last setup.
            sShaderKeywords.Where(k => k != keyword).ForEach(mat.DisableKeyword);
        }

        static Texture2D CreateTexture(int width, int height, TextureFormat textureFormat)
        {
            var isLinearColorSpace = QualitySettings.activeColorSpace == ColorSpace.Linear;
            // The texture has no mipmaps, and it is marked as linear data when the project uses
            // linear colour space.
            var texture = new Texture2D(width, height, textureFormat, false, isLinearColorSpace);

            texture.filterMode = FilterMode.Bilinear;
            texture.wrapMode = TextureWrapMode.Clamp;
            texture.anisoLevel = 0;

            return texture;
        }

        static Material CreateMaterial()
        {
            var videoBackgroundShader = VuforiaConfiguration.Instance.VideoBackground.VideoBackgroundShader;
            if (videoBackgroundShader != null)
            {
                return new Material(videoBackgroundShader);
            }
            Debug.LogError("Failed to create video background material because VideoBackgroundShader is not set.");
            // A null result makes Init return without setup.
            return null;
        }

        void OnVideoBackgroundConfigChanged()
        {
            Deinit();
            Init();
         }

        /// <summary>
        /// Pairs a texture with the byte length that its per-frame copy uses.
        /// </summary>
        readonly struct TextureData
        {
            public readonly Texture2D Texture;
            public readonly int BufferLength;

            public TextureData(Texture2D texture, int bufferLength)
            {
                Texture = texture;
                BufferLength = bufferLength;
            }
        }
    }
}
