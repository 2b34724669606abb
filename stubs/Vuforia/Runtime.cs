// Stand-in for the Vuforia Engine's runtime assembly (Vuforia.UnityExtensions), which this project does not
// hold and no registry serves: only the types and members the built files call, plainly. A property keeps
// what is set, a query answers a default; the engine tracks nothing here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.Events;

namespace Vuforia
{
    public static class VuforiaRuntimeUtilities
    {
        /// <summary>The player setting "Vuforia Augmented Reality Supported", on any platform Vuforia supports.</summary>
        public static bool IsVuforiaEnabled() =>
            EditorClasses.VuforiaUtilities.GetVuforiaSupportedBuildTargetGroups().Any(PlayerSettings.GetPlatformVuforiaEnabled);

        public static bool IsPlayMode() => Application.isEditor && Application.isPlaying;

        public static string GetStoragePath(string path, VuforiaUnity.StorageType storageType) => path;

        public static string GetModelPath(string dataSetName, string modelName, bool isAreaTarget) => PosixPath.Join("Editor/Vuforia", dataSetName, modelName + ".prefab");

        public static FusionProviderType GetActiveFusionProvider() => FusionProviderType.UNKNOWN;

        public static T SafeInitTracker<T>() where T : Tracker, new() => TrackerManager.Instance.InitTracker<T>();
    }

    public static class VuforiaUnity
    {
        public enum StorageType
        {
            STORAGE_APP,
            STORAGE_APPRESOURCE,
            STORAGE_ABSOLUTE,
        }

        public static string GetLastUsedDriverName() => string.Empty;
    }

    public static class PosixPath
    {
        public static string Join(params string[] parts) =>
            string.Join("/", parts.Where(part => !string.IsNullOrEmpty(part)).Select((part, i) => i == 0 ? part.TrimEnd('/') : part.Trim('/')));
    }

    public class VuforiaBehaviour : VuforiaMonoBehaviour
    {
        public static VuforiaBehaviour Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }
    }

    public enum StageType
    {
        GROUND = 0,
        MID_AIR = 1,
        // The same stages, as a later version names them.
        Planar = GROUND,
        MidAir = MID_AIR,
    }

    public enum HitTestMode
    {
        INTERACTIVE,
        AUTOMATIC,
    }

    public class AnchorBehaviour : TrackableBehaviour
    {
        [SerializeField] GameObject mPlaneReference;
        [SerializeField] GameObject mMidAirReference;
        [SerializeField] StageType mSelectedStageType;
    }

    public class AnchorStageBehaviour : VuforiaMonoBehaviour
    {
        [SerializeField] GameObject mPlaneReference;
        [SerializeField] GameObject mMidAirReference;
        [SerializeField] StageType mSelectedStageType;
    }

    public class AnchorInputListenerBehaviour : VuforiaMonoBehaviour
    {
        public UnityEvent<Vector2> OnInputReceivedEvent = new UnityEvent<Vector2>();
        [SerializeField] bool mDisplayAdvanced;
    }

    public class ContentPositioningBehaviour : VuforiaMonoBehaviour
    {
        public AnchorBehaviour AnchorStage;
        public bool DuplicateStage;
        public UnityEvent<Transform> OnContentPlaced = new UnityEvent<Transform>();
        [SerializeField] bool mDisplayAdvanced;
    }

    public class PlaneFinderBehaviour : VuforiaMonoBehaviour
    {
        public GameObject PlaneIndicator;
        public float Height;
        public UnityEvent<HitTestResult> OnInteractiveHitTest = new UnityEvent<HitTestResult>();
        public UnityEvent<HitTestResult> OnAutomaticHitTest = new UnityEvent<HitTestResult>();
        [SerializeField] bool mDisplayAdvanced;

        public HitTestMode HitTestMode { get; set; } = HitTestMode.AUTOMATIC;
    }

    public class HitTestResult
    {
    }
}

namespace Vuforia
{
    public interface Trackable
    {
        string Name { get; }
        int ID { get; }
    }

    public interface ObjectTarget : Trackable
    {
    }

    public interface ModelTarget : ObjectTarget
    {
    }

    internal interface InternalModelTarget : ModelTarget
    {
    }

    public interface ImageTarget : Trackable
    {
    }

    public interface MultiTarget : Trackable
    {
    }

    public interface CylinderTarget : Trackable
    {
    }

    public class Image
    {
    }

    public struct RectangleData
    {
        public float leftTopX, leftTopY, rightBottomX, rightBottomY;
    }

    public struct OrientedBoundingBox3D
    {
        public OrientedBoundingBox3D(Vector3 center, Vector3 halfExtents, float rotationY)
        {
            Center = center;
            HalfExtents = halfExtents;
            RotationY = rotationY;
        }

        public Vector3 Center { get; }
        public Vector3 HalfExtents { get; }
        public float RotationY { get; }
    }

    public class GuideView
    {
    }

    internal class GuideViewContainer
    {
        readonly List<GuideView> mGuideViews = new List<GuideView>();
        int mActiveIndex = -1;

        public GuideViewContainer(IntPtr trackablePtr)
        {
        }

        public int GetNumGuideViews() => mGuideViews.Count;

        public GuideView GetGuideView(int index) => mGuideViews[index];

        public bool SetActiveGuideViewIndex(int index)
        {
            if (index < 0 || index >= mGuideViews.Count)
            {
                return false;
            }
            mActiveIndex = index;
            return true;
        }

        public int GetActiveGuideViewIndex() => mActiveIndex;

        public void Clear() => mGuideViews.Clear();
    }

    internal interface ITargetSize
    {
    }

    internal class DisabledSetTargetSize : ITargetSize
    {
        public DisabledSetTargetSize(Vector3 size)
        {
        }
    }

    internal class ObjectTargetImpl : ObjectTarget
    {
        public ObjectTargetImpl(string name, int id, ITargetSize targetSize)
        {
            Name = name;
            ID = id;
        }

        public string Name { get; }
        public int ID { get; }
    }

    public class TrackableBehaviour : VuforiaMonoBehaviour
    {
        public enum Status
        {
            NO_POSE = 0,
            LIMITED = 1,
            DETECTED = 2,
            TRACKED = 3,
            EXTENDED_TRACKED = 4,
        }

        public enum StatusInfo
        {
            NORMAL = 0,
            UNKNOWN = 1,
        }

        public Trackable Trackable { get; protected set; }
        public Status CurrentStatus { get; private set; }
        public StatusInfo CurrentStatusInfo { get; private set; }
        public string TrackableName { get; set; } = string.Empty;

        public void OnTrackerUpdate(Status newStatus, StatusInfo newStatusInfo)
        {
            CurrentStatus = newStatus;
            CurrentStatusInfo = newStatusInfo;
        }

        public void OnTrackableEnabledChanged(bool enabled) => this.enabled = enabled;

        public Vector3 GetSize() => transform.localScale;
    }

    public class DataSetTrackableBehaviour : TrackableBehaviour
    {
        public string DataSetName { get; set; } = string.Empty;
        public string DataSetPath { get; set; } = string.Empty;
    }

    public class ModelTargetBehaviour : DataSetTrackableBehaviour
    {
        public enum GuideViewDisplayMode
        {
            NoGuideView,
            Image,
            Model3D,
        }

        [SerializeField] float mLength = 1;
        [SerializeField] float mWidth = 1;
        [SerializeField] float mHeight = 1;
        [SerializeField] bool mShowBoundingBox;
        [SerializeField] GuideViewDisplayMode mGuideViewDisplayMode;
        [SerializeField] Texture2D mGuideViewImage;
        [SerializeField] GameObject mGuideViewModel;
        [SerializeField] Material mGuideViewMaterial;
        [SerializeField] bool mOverrideSnappingPose;
        internal Vector3 mBBoxMin;
        internal Vector3 mBBoxMax;
        internal GameObject m3DGuideViewModel;
        internal Texture2D m2DGuideViewImage;

        public GuideViewDisplayMode GuideViewMode { get => mGuideViewDisplayMode; set => mGuideViewDisplayMode = value; }
    }

    public class AreaTargetBehaviour : DataSetTrackableBehaviour
    {
        public enum AreaTargetType
        {
            GLB,
            LegacyGLB,
            MeshSet,
            PointCloud,
        }

        internal string mAuthoringModelPath = string.Empty;
        internal string mOcclusionModelPath = string.Empty;

        public bool RuntimeOcclusion { get; set; }
        public bool RuntimeCollider { get; set; }

        internal void OnPreviewDestroyed(PointCloudBehaviour preview)
        {
        }
    }

    public enum ImageTargetType
    {
        PREDEFINED,
        USER_DEFINED,
        CLOUD_RECO,
    }

    public class ImageTargetBehaviour : DataSetTrackableBehaviour
    {
        public ImageTargetType ImageTargetType { get; set; }
    }

    public class MultiTargetBehaviour : DataSetTrackableBehaviour
    {
    }

    public class CylinderTargetBehaviour : DataSetTrackableBehaviour
    {
    }

    public class ObjectTargetBehaviour : DataSetTrackableBehaviour
    {
        internal Vector3 mBBoxMin;
        internal Vector3 mBBoxMax;
    }

    public interface VuMarkTemplate : Trackable
    {
    }

    public class VuMarkBehaviour : DataSetTrackableBehaviour
    {
        public VuMarkTemplate VuMarkTemplate { get; set; }
    }

    /// <summary>A trackable that play mode can simulate.</summary>
    internal interface ISimulatable
    {
        SimulatedObject CreateSimulatorPreview();
    }

    /// <summary>Marks an Area Target's simulation model.</summary>
    internal class AreaTargetSimulatorVisualization : MonoBehaviour
    {
    }

    public class GuideViewCameraBehaviour : MonoBehaviour
    {
    }

    public class DefaultTrackableBehaviourPlaceholder : MonoBehaviour
    {
    }

    public class DefaultInitializationErrorHandlerPlaceHolder : MonoBehaviour
    {
    }

    public interface IDefaultBehaviourAttacher
    {
        void AddDefaultTrackableBehaviour(GameObject go);
        void AddDefaultInitializationErrorHandler(GameObject go);
        void AddDefaultModelRecoEventHandler(GameObject go, ModelTargetBehaviour mtb);
    }

    public class GuideView2DBehaviour : MonoBehaviour
    {
        public void UpdateView(string modelTargetName, GuideView guideView) =>
            Debug.Log($"2D guide view of {modelTargetName} shown");
    }

    public class GuideView3DBehaviour : MonoBehaviour
    {
        public void UpdateView(string modelTargetName, GuideView guideView) =>
            Debug.Log($"3D guide view of {modelTargetName} shown");

        public bool IsDirty() => transform.hasChanged;
    }

    public class GuideViewRenderingBehaviour : VuforiaMonoBehaviour
    {
        public float guideReappearanceDelay;
    }

    public class SessionRecorderBehaviour : VuforiaMonoBehaviour
    {
        public UnityEvent OnRecordingStarted = new UnityEvent();
        public UnityEvent OnRecordingStopped = new UnityEvent();
        public UnityEvent OnStorageCleaned = new UnityEvent();
    }

    public class SessionRecorderInfoPopup : MonoBehaviour
    {
        public void OnRecordingStarted() => Debug.Log("Recording started");

        public void OnRecordingStopped() => Debug.Log("Recording stopped");

        public void OnStorageCleaned() => Debug.Log("Storage cleaned");
    }
}

namespace Vuforia
{
    public enum PIXEL_FORMAT
    {
        UNKNOWN_FORMAT = 0,
        RGB565 = 1,
        RGB888 = 2,
        GRAYSCALE = 4,
        YUV = 8,
        RGBA8888 = 16,
        NV21 = 32,
        NV12 = 64,
        YV12 = 128,
        YUV420P = 256,
    }

    public class VuforiaConfiguration : ScriptableObject
    {
        [Serializable]
        public class GenericVuforiaConfiguration
        {
            public string LicenseKey = string.Empty;
            public string UfoGlobalKey = string.Empty;
            public string EULAAcceptedVersions = string.Empty;
            public string VuforiaVersion = string.Empty;
        }

        [Serializable]
        public class VideoBackgroundConfiguration
        {
            public Shader VideoBackgroundShader = Shader.Find("Vuforia/VideoBackground");
            public Shader MatteShader = Shader.Find("Vuforia/ClippingMask");
        }

        [SerializeField] GenericVuforiaConfiguration mVuforia = new GenericVuforiaConfiguration();
        [SerializeField] VideoBackgroundConfiguration mVideoBackground = new VideoBackgroundConfiguration();

        public static VuforiaConfiguration Instance { get; } = new VuforiaConfiguration { name = "VuforiaConfiguration" };

        public GenericVuforiaConfiguration Vuforia => mVuforia;
        public VideoBackgroundConfiguration VideoBackground => mVideoBackground;
    }

    internal abstract class AMigratableVideoBackgroundConfigProperty
    {
        protected AMigratableVideoBackgroundConfigProperty(VuforiaConfiguration.VideoBackgroundConfiguration config)
        {
            Config = config;
        }

        protected VuforiaConfiguration.VideoBackgroundConfiguration Config { get; }

        public abstract bool Migrate();
    }

    public class CameraDevice
    {
        public struct VideoModeData
        {
            public int width;
            public int height;
            public int format;
        }

        public static CameraDevice Instance { get; } = new CameraDevice();

        /// <summary>
        /// This stub always returns an all-zero VideoModeData (width, height and format all 0); the
        /// Vuforia engine reports the video mode of the running camera instead.
        /// </summary>
        public VideoModeData GetVideoMode() => new VideoModeData();

        /// <summary>
        /// This stub ignores both arguments and always answers false, so no native frame format
        /// ever counts as enabled; in Vuforia the call asks the engine to turn that pixel format on
        /// or off and returns whether it succeeded.
        /// </summary>
        public bool EnableNativeFrameFormat(PIXEL_FORMAT format, bool enabled) => false;
    }

    /// <summary>The engine's renderer; here no frame is rendered.</summary>
    public class VuforiaRenderer
    {
        public enum RendererAPI
        {
            UNKNOWN,
            GL_20,
            GL_30,
            METAL,
            DIRECTX3D11,
            DIRECTX = DIRECTX3D11,
            VULKAN,
        }

        public enum RenderEvent
        {
            RENDERER_CREATE_TEXTURE = 1000,
        }

        public struct Vec2I
        {
            public int x, y;

            public Vec2I(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        public struct VideoTextureInfo
        {
            public Vec2I textureSize;
            public Vec2I imageSize;
        }

        public static VuforiaRenderer Instance { get; } = new VuforiaRenderer();

        public Texture VideoBackgroundTexture { get; private set; }

        /// <summary>
        /// This stub always answers UNKNOWN; the Vuforia engine reports the graphics API that the
        /// player actually renders with.
        /// </summary>
        public RendererAPI GetRendererAPI() => RendererAPI.UNKNOWN;

        public bool IsVideoBackgroundInfoAvailable() => false;

        public VideoTextureInfo GetVideoTextureInfo() => new VideoTextureInfo();

        public bool SetVideoBackgroundTexture(Texture texture)
        {
            VideoBackgroundTexture = texture;
            return true;
        }

        public bool SetVideoBackgroundTexturePtr(Texture texture) => SetVideoBackgroundTexture(texture);

        public void SetNativeTextureData(PIXEL_FORMAT format, int width, int height)
        {
        }

        public void UnityRenderEvent(RenderEvent renderEvent)
        {
        }
    }

    internal interface IVideoTextureUpdater : IDisposable
    {
        void OnPreRender();
        void OnPostRender();
    }

    public interface IVideoBackgroundEventHandler
    {
        void OnVideoBackgroundConfigChanged();
    }

    internal interface IUnityRenderEventBroadcaster
    {
        event Action PreRenderEvent;
        event Action PostRenderEvent;
    }

    public class BackgroundPlaneBehaviour : VuforiaMonoBehaviour
    {
        public Material Material { get; set; }

        public void OnVideoBackgroundConfigChanged(Vector2 imageSize, Vector2 textureSize)
        {
        }
    }

    internal class VideoBackgroundManager
    {
        public static VideoBackgroundManager Instance { get; } = new VideoBackgroundManager();

        public void StartNativeVideoUpdate()
        {
        }

        public void FinishNativeVideoUpdate()
        {
        }

        public bool IsDiscardingRenderingStates() => false;
    }

    /// <summary>The engine's life cycle: callbacks are kept; Vuforia never initializes here, so none is called.</summary>
    public class VuforiaARController : ARController
    {
        readonly List<IVideoBackgroundEventHandler> mVideoBgEventHandlers = new List<IVideoBackgroundEventHandler>();
        Action mOnVuforiaInitialized;
        Action mOnVideoBgConfigChanged;

        public static VuforiaARController Instance { get; } = new VuforiaARController();

        public void RegisterVuforiaInitializedCallback(Action callback) => mOnVuforiaInitialized += callback;

        public void UnregisterVuforiaInitializedCallback(Action callback) => mOnVuforiaInitialized -= callback;

        public void RegisterVideoBgEventHandler(IVideoBackgroundEventHandler handler) => mVideoBgEventHandlers.Add(handler);

        public void UnregisterVideoBgEventHandler(IVideoBackgroundEventHandler handler) => mVideoBgEventHandlers.Remove(handler);

        public void RegisterVideoBgConfigChangedCallback(Action callback) => mOnVideoBgConfigChanged += callback;

        public void UnregisterVideoBgConfigChangedCallback(Action callback) => mOnVideoBgConfigChanged -= callback;
    }

    /// <summary>A driver of the AR session; registered ones get the player's updates.</summary>
    public abstract class ARController
    {
        static readonly List<ARController> sControllers = new List<ARController>();

        protected VuforiaBehaviour VuforiaBehaviour => VuforiaBehaviour.Instance;

        public static void Register(ARController controller)
        {
            sControllers.Add(controller);
            Debug.Log("AR controller registered: " + controller.GetType().Name);
        }

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }

    public class VuforiaRuntime
    {
        public enum InitState
        {
            NOT_INITIALIZED,
            INITIALIZING,
            INITIALIZED,
        }

        public static VuforiaRuntime Instance { get; } = new VuforiaRuntime();

        public InitState InitializationState { get; private set; }

        /// <summary>Whether the loaded scene holds Vuforia's components: no scene is written here.</summary>
        public static bool AreVuforiaMonoBehavioursInScene() => false;

        public void UpdateInitialization()
        {
        }

        public void AttachVuforiaToMainCamera(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
        }

        /// <summary>
        /// This stub has an empty body, so InitializationState stays NOT_INITIALIZED; in Vuforia
        /// this call starts the engine's initialization.
        /// </summary>
        public void InitVuforia()
        {
        }

        public void Deinit()
        {
        }
    }
}

namespace Vuforia
{
    public enum FusionProviderType
    {
        UNKNOWN = 0,
        VUFORIA_VISION_ONLY = 1,
        VUFORIA_SENSOR_FUSION = 2,
        PLATFORM_SENSOR_FUSION = 4,
    }

    public abstract class Tracker
    {
        public bool IsActive { get; private set; }

        /// <summary>
        /// This stub only sets IsActive and always reports success; a Vuforia tracker starts native
        /// tracking here and returns false when that fails.
        /// </summary>
        public bool Start() => IsActive = true;

        public void Stop() => IsActive = false;
    }

    public class ObjectTracker : Tracker
    {
        /// <summary>The engine makes target finders; here it makes none.</summary>
        public T GetTargetFinder<T>() where T : TargetFinder => null;
    }

    public class PositionalDeviceTracker : Tracker
    {
    }

    public class StateManager
    {
        internal ModelTargetBehaviour FindOrCreateModelTargetBehaviourForTrackable(ModelTarget trackable, GameObject gameObject)
        {
            var behaviour = gameObject.GetComponent<ModelTargetBehaviour>() ?? gameObject.AddComponent<ModelTargetBehaviour>();
            behaviour.TrackableName = trackable.Name;
            return behaviour;
        }
    }

    public class TrackerManager
    {
        readonly Dictionary<Type, Tracker> mTrackers = new Dictionary<Type, Tracker>();
        readonly StateManager mStateManager = new StateManager();

        public static TrackerManager Instance { get; } = new TrackerManager();

        public T GetTracker<T>() where T : Tracker => mTrackers.TryGetValue(typeof(T), out var tracker) ? (T)tracker : null;

        public T InitTracker<T>() where T : Tracker, new()
        {
            if (!mTrackers.ContainsKey(typeof(T)))
            {
                mTrackers[typeof(T)] = new T();
            }
            return (T)mTrackers[typeof(T)];
        }

        public StateManager GetStateManager() => mStateManager;
    }

    public class DatabaseLoadARController
    {
        readonly HashSet<string> mDoNotLoad = new HashSet<string>();

        public static DatabaseLoadARController Instance { get; } = new DatabaseLoadARController();

        public void DoNotLoadDataset(string dataSetName) => mDoNotLoad.Add(dataSetName);
    }

    public struct TargetFinderObjectTargetData
    {
        public int id;
        public Vector3 center;
        public Vector3 size;
    }

    /// <summary>Searches the camera image for targets of a database, through the native engine.</summary>
    public abstract class TargetFinder
    {
        public enum InitState
        {
            INIT_DEFAULT = 0,
            INIT_RUNNING = 1,
            INIT_SUCCESS = 2,
        }

        public enum UpdateState
        {
            UPDATE_NO_MATCH = 1,
            UPDATE_NO_REQUEST = 2,
        }

        public class TargetSearchResult
        {
            public string TargetName;
            public string UniqueTargetId;
            public IntPtr TargetSearchResultPtr;
        }

        protected readonly IntPtr mTargetFinderPtr;
        protected readonly Dictionary<int, ObjectTarget> mTargets = new Dictionary<int, ObjectTarget>();

        protected TargetFinder(IntPtr targetFinderPtr)
        {
            mTargetFinderPtr = targetFinderPtr;
        }

        protected IntPtr TargetFinderPtr => mTargetFinderPtr;

        public bool Deinit()
        {
            ClearTrackables();
            return true;
        }

        public void ClearTrackables()
        {
            ClearAdditionalGameObjects();
            mTargets.Clear();
        }

        protected abstract TrackableBehaviour CreateObjectTarget(string targetName, TargetFinderObjectTargetData objTargetData, GameObject gameObj);

        protected abstract void DeleteObsoleteTargets(List<int> newTargetIds);

        protected virtual void ClearAdditionalGameObjects()
        {
        }

        internal abstract List<TargetSearchResult> ParseSearchResults(TrackerData.StructList resultList);

        internal abstract void FreeResultList(IntPtr listPtr);
    }

    public class ModelRecoSearchResult : TargetFinder.TargetSearchResult
    {
        public string GuideViewName;
        public float Confidence;
    }

    /// <summary>A recognition component: it starts its target finder once Vuforia has initialized.</summary>
    public abstract class ObjectRecoBehaviour : VuforiaMonoBehaviour
    {
        protected TargetFinder mTargetFinder;
        protected ObjectTracker mObjectTracker;
        protected bool mCurrentlyInitializing;
        protected bool mInitSuccess;

        public bool RecoEnabled { get; set; }
        public bool RecoInitialized => mInitSuccess;

        protected abstract void Initialize();

        protected abstract void Deinitialize();

        protected abstract bool IsRecoAvailable();
    }

    /// <summary>The frame data that the trackers exchange with the native engine.</summary>
    public static class TrackerData
    {
        public struct StructList
        {
            public int numResults;
            public IntPtr arrayPtr;
        }

        public struct PoseData
        {
            public Vector3 position;
            public Quaternion orientation;
        }

        public struct TrackableResultData
        {
            public PoseData pose;
            public double timeStamp;
            public TrackableBehaviour.Status Status;
            public int statusInfo;
            public int id;
        }

        public struct InstanceIdData
        {
            public ulong numericValue;
            public IntPtr buffer;
            public IntPtr reserved;
            public uint dataLength;
            public int dataType;
        }

        public struct VuMarkTargetData
        {
            public InstanceIdData instanceId;
            public int id;
            public int templateId;
            public Vector3 size;
        }

        public struct VuMarkTargetResultData
        {
            public PoseData pose;
            public double timeStamp;
            public int statusInfo;
            public int targetID;
            public int resultID;
            public TrackableBehaviour.Status status;
        }
    }

    /// <summary>The scene's Vuforia services in the editor.</summary>
    public class SceneManager
    {
        public static SceneManager Instance { get; } = new SceneManager();

        public bool SceneInitialized { get; private set; }

        public void InitScene() => SceneInitialized = true;

        public IEnumerable<ModelRecoBehaviour> GetModelRecoBehavioursInScene() => Enumerable.Empty<ModelRecoBehaviour>();

        public void UnloadUnusedAssets()
        {
        }
    }

    /// <summary>Iterates a sequence, calling the action on each item.</summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }

    internal static class TransformExtensions
    {
        public static void ApplyToAllChildrenRecursive(this Transform transform, Action<Transform> action)
        {
            foreach (Transform child in transform)
            {
                action(child);
                child.ApplyToAllChildrenRecursive(action);
            }
        }
    }

    /// <summary>The textures that the command buffer needs for a camera image of a pixel format: one per plane.</summary>
    internal static class CommandBufferTextureDefinitionsProvider
    {
        internal struct TextureDefinition
        {
            public int Width;
            public int Height;
            public TextureFormat TextureFormat;
            public string ShaderTextureName;
        }

        public static IEnumerable<TextureDefinition> GetTextureDefinitions(int width, int height, PIXEL_FORMAT format)
        {
            switch (format)
            {
                case PIXEL_FORMAT.NV12:
                case PIXEL_FORMAT.NV21:
                    yield return new TextureDefinition { Width = width, Height = height, TextureFormat = TextureFormat.Alpha8, ShaderTextureName = "_MainTex" };
                    yield return new TextureDefinition { Width = width / 2, Height = height / 2, TextureFormat = TextureFormat.RG16, ShaderTextureName = "_UVTex1" };
                    break;
                case PIXEL_FORMAT.GRAYSCALE:
                    yield return new TextureDefinition { Width = width, Height = height, TextureFormat = TextureFormat.Alpha8, ShaderTextureName = "_MainTex" };
                    break;
                default:
                    yield return new TextureDefinition { Width = width, Height = height, TextureFormat = TextureFormat.RGBA32, ShaderTextureName = "_MainTex" };
                    break;
            }
        }
    }

    internal enum SimulatedVisibilty
    {
        AlwaysVisible,
        AnyAngle,
        AboveSurfaceLevel,
    }

    internal enum layerErrorMessage
    {
        NOTHING,
        MAXIMUM_LAYER_NUMBER_REACHED,
    }

    /// <summary>The older name of the layer check's answer: the simulation layer is available when nothing is wrong.</summary>
    internal static class SimulationMode
    {
        public const layerErrorMessage SIM_MODE_AVAILABLE = layerErrorMessage.NOTHING;
    }

    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class CustomNameAttribute : Attribute
    {
        public CustomNameAttribute(string name)
        {
        }
    }

    /// <summary>The editor services that play mode uses; the host keeps its settings and time.</summary>
    internal class PlayModeEditorUtility
    {
        public static PlayModeEditorUtility Instance { get; } = new PlayModeEditorUtility();

        public int GetEditorPrefsInt(string key) => 0;

        public float GetEditorPrefsFloat(string key) => 0;

        public double GetTimeSinceEditorStartUp() => Time.realtimeSinceStartup;

        public Camera GetCurrentSceneCamera() => null;

        public void EnsureCoroutineExecutionInEditor()
        {
        }

        public GameObject LoadPrefab(string path) => null;

        public layerErrorMessage InsertNewLayerAt(int layerId, string layerName) => layerErrorMessage.MAXIMUM_LAYER_NUMBER_REACHED;

        public void CopyAndPasteComponentToTarget(Component original, GameObject target)
        {
        }
    }
}
