// Stand-in for the Vuforia Engine's Unity Editor assembly (Vuforia.EditorClasses), which this project does
// not hold and no registry serves: only the types and members the built files call, plainly. A property
// keeps what is set, a query answers a default. The EULA is never reported accepted and no licence key is made.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEditor;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Vuforia.EditorClasses
{
    interface VuforiaLifeCycleTask
    {
        void Execute();
    }

    interface IBasicThreadScheduler : IDisposable
    {
        void Schedule<T>(Func<T> toCall, Action<T> onReturn);
    }

    interface IHttpCommunication<TResponseDto> where TResponseDto : struct
    {
        HttpResponse<TResponseDto> RequestResponse(object requestDto);
    }

    interface IHttpWebRequestFactory
    {
        LookupRequestDTO CreateVersionLookupRequest();
        UfoLicenseRequestDto CreateProjectRequestDto();
        UfoLicenseRequestDto CreateInstallationRequestDto();
    }

    interface IMachineIdProvider
    {
        string GetMachineId();
    }

    interface IVersionLookupService
    {
        void LookupVersion(Action<VersionLookupData> onComplete);
    }

    interface IUfoLicenseCommunication
    {
        UfoLicenseResponseDto RequestUfoLicenseKey(UfoLicenseRequestDto requestDto);
    }

    interface ILicenseKeyStore
    {
        void StoreKey(string key);
        string GetKey();
    }

    interface ILicenseDataProvider
    {
        string GetCommercialLicense();
        string GetUfoInstallationLicense();
        string GetUfoProjectLicense();
        void StoreUfoInstallationKey(string key);
        void SetUfoProjectLicense(string key, bool isProjectKey);
    }

    interface ISerializer
    {
        void Serialize(string path, object serializableObject);
        T Deserialize<T>(string path);
    }

    interface ISerializeableCallback
    {
        void Invoke();
        void Serialize(string path, ISerializer serializer);
    }

    interface IStringListSerializer
    {
        void SetStrings(IEnumerable<string> strings);
        IEnumerable<string> GetStrings();
    }

    interface IPackageImportObserver : IDisposable
    {
        event Action<bool, string> OnComplete;
    }

    interface IPackageVersionInfoReader
    {
        PackageVersionInfo GetPackageVersionInfo(string filePath);
    }

    interface IVuforiaPathProvider
    {
    }

    interface IConfigDataManager
    {
        IEnumerable<string> GetConfigDataNames(Func<ConfigData, bool> condition);
    }

    struct PackageVersionInfo
    {
        public Version Version;
        public string Hash;
    }

    /// <summary>The version service's answer.</summary>
    [Serializable]
    struct LookupResponseDTO
    {
        public string result_code;
        public bool upgrade_available;
        public string latest_version;
        public string installer_url;
        public string upgrade_message;
    }

    enum DefaultDatabaseType
    {
        ImageTarget,
        MultiTarget,
        CylinderTarget,
        ModelTarget,
        ObjectTarget,
        VuMark,
    }

    enum VuforiaPluginType
    {
        UNITY_INTEGRATED,
        PACKAGE_MANAGER,
        PLUGIN,
    }

    /// <summary>Calls its completion once every named communication has finished.</summary>
    class CommunicationCompletionObserver
    {
        readonly HashSet<string> mPending;
        readonly Action mOnComplete;

        public CommunicationCompletionObserver(HashSet<string> communications, Action onComplete)
        {
            mPending = communications;
            mOnComplete = onComplete;
        }

        public void SetFinished(string communication)
        {
            if (mPending.Remove(communication) && mPending.Count == 0)
            {
                mOnComplete?.Invoke();
            }
        }
    }

    static class VuforiaUtilities
    {
        public static class GlobalVars
        {
            public const string DATA_SET_PATH = "Assets/StreamingAssets/Vuforia/";
            public const string DATASET_RESOURCES_PATH = "Assets/Editor/Vuforia/ImageTargetTextures/";
            public const string PREFABS_PATH = "Assets/Vuforia/Prefabs/";
            public static string EditorResourcesPath => "Assets/Editor/Vuforia/EditorResources/";
        }

        /// <summary>The version of the Vuforia Engine package here.</summary>
        public static Version GetVuforiaVersion() => new Version(9, 8, 5);

        public static BuildTargetGroup[] GetVuforiaSupportedBuildTargetGroups() =>
            new[] { BuildTargetGroup.Android, BuildTargetGroup.iOS, BuildTargetGroup.WSA };

        /// <summary>The player setting "Vuforia Augmented Reality Supported", on any platform Vuforia supports.</summary>
        public static bool IsVuforiaEnabledInPlayerSettings() => VuforiaRuntimeUtilities.IsVuforiaEnabled();

        /// <summary>The EULA gate: the EULA is never accepted here.</summary>
        public static bool IsVuforiaActiveAndEULAAccepted() => false;

        public static void SetEulaAcceptedFlag()
        {
        }

        public static void DisableGuiForInactiveVuforia()
        {
        }

        public static int GetIndexFromString(string stringToFind, string[] availableStrings) => Array.IndexOf(availableStrings, stringToFind);

        public static int ParseInt(string s) => int.Parse(s, CultureInfo.InvariantCulture);

        public static float ParseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static bool TryParseInt(string s, out int result) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

        public static bool TryParseFloat(string s, out float result) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

        public static bool TryParseDouble(string s, out double result) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

        public static ConfigData.ModelTargetData CreateEmptyModelTarget() =>
            new ConfigData.ModelTargetData { size = Vector3.one, guideViewNames = new string[0] };

        /// <summary>The first database that meets the condition.</summary>
        public static string GetDefaultDataset(Func<ConfigData, bool> condition) =>
            ConfigDataManager.Instance.GetConfigDataNames(condition).FirstOrDefault() ?? string.Empty;

        public static string GetDefaultTarget(string[] trackableNames) => trackableNames.FirstOrDefault() ?? string.Empty;

        static bool TryParseFloats(string[] values, int count, out float[] floats)
        {
            floats = new float[count];
            if (values.Length < count)
            {
                return false;
            }
            for (var i = 0; i < count; i++)
            {
                if (!TryParseFloat(values[i], out floats[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>"x y z" as a vector.</summary>
        public static bool TransformFromStringArray(out Vector3 translation, string[] values)
        {
            var ok = TryParseFloats(values, 3, out var f);
            translation = new Vector3(f[0], f[1], f[2]);
            return ok;
        }

        /// <summary>"x y z w" as a rotation.</summary>
        public static bool OrientationFromStringArray(out Quaternion orientation, string[] values)
        {
            var ok = TryParseFloats(values, 4, out var f);
            orientation = new Quaternion(f[0], f[1], f[2], f[3]);
            return ok;
        }

        /// <summary>"minX minY minZ maxX maxY maxZ" as the two corners of a box.</summary>
        public static bool BoundinBoxFromStringArray(out Vector3 bboxMin, out Vector3 bboxMax, string[] values)
        {
            var ok = TryParseFloats(values, 6, out var f);
            bboxMin = new Vector3(f[0], f[1], f[2]);
            bboxMax = new Vector3(f[3], f[4], f[5]);
            return ok;
        }

        public static void DrawRedirectButtonWithPrefixLabel(RedirectId redirectId, string label)
        {
            EditorGUILayout.PrefixLabel(label);
            GUILayout.Button("Add Target");
        }

        /// <summary>Draws the database and target popups; nobody changes them here.</summary>
        public static bool DrawDatasetTrackableInspector<T>(T serializedObject, bool drawTrackableNames, Func<ConfigData, string[]> getTrackableNames,
            string trackableLabel, Func<ConfigData, bool> condition)
        {
            var names = ConfigDataManager.Instance.GetConfigDataNames(condition).ToArray();
            EditorGUILayout.Popup("Database", 0, names);
            return false;
        }

        public static void DrawTrackableOptions(SerializedModelTarget serializedObject, bool drawPreserveChildSize, bool drawExtendedTracking)
        {
        }

        public static class VuforiaAssetImporter
        {
            public static void UpdateAssets(ISerializeableCallback callback)
            {
            }
        }
    }

    /// <summary>The EULA versions the user has accepted: none, here.</summary>
    class EulaVersioningUtility
    {
        public static EulaVersioningUtility CreateDefaultEulEulaVersioningUtility() => new EulaVersioningUtility();

        public bool HasUserAcceptedCurrentVersionEula() => false;

        /// <summary>Acceptance is the user's, in Vuforia's own dialog: the stand-in records none.</summary>
        public void AcceptCurrentVuforiaVersion()
        {
        }
    }

    /// <summary>The EULA dialog: it is shown, and nobody is there to answer it.</summary>
    static class EulaPopup
    {
        public static void ShowPopup(Action onAccept, Action onDecline) =>
            Debug.Log("Vuforia Developer Agreement shown: waiting to be accepted or declined");
    }

    static class LicenseKeyUtility
    {
        public static void SetLicenseKey(string licenseKey) =>
            VuforiaConfigurationEditor.LoadConfigurationObject().Vuforia.LicenseKey = licenseKey;

        public static void ResetUfoGlobalKey() => VuforiaConfigurationEditor.LoadConfigurationObject().Vuforia.UfoGlobalKey = string.Empty;
    }

    /// <summary>The licence keys: the commercial one from the configuration, the installation one from its store.</summary>
    class LicenseDataProvider : ILicenseDataProvider
    {
        readonly ILicenseKeyStore mKeyStore;
        readonly VuforiaConfiguration mConfiguration;

        public LicenseDataProvider(ILicenseKeyStore keyStore, VuforiaConfiguration configuration)
        {
            mKeyStore = keyStore;
            mConfiguration = configuration;
        }

        public string GetCommercialLicense() => mConfiguration.Vuforia.LicenseKey;

        public string GetUfoInstallationLicense() => mKeyStore.GetKey();

        public string GetUfoProjectLicense() => mConfiguration.Vuforia.UfoGlobalKey;

        public void StoreUfoInstallationKey(string key) => mKeyStore.StoreKey(key);

        public void SetUfoProjectLicense(string key, bool isProjectKey) => mConfiguration.Vuforia.UfoGlobalKey = key;
    }

    static class VuforiaConfigurationEditor
    {
        static VuforiaConfiguration sConfiguration;

        public static bool DoesVuforiaConfigurationExist() => sConfiguration != null;

        public static VuforiaConfiguration LoadConfigurationObject() => sConfiguration ?? (sConfiguration = VuforiaConfiguration.Instance);

        public static void ShowSection<T>()
        {
        }
    }

    class DeviceTrackerEditor
    {
    }

    /// <summary>A device database: its name, file and targets.</summary>
    class ConfigData
    {
        public struct ModelTargetData
        {
            public string name;
            public Vector3 size;
            public Vector3 bboxMin;
            public Vector3 bboxMax;
            public string targetID;
            public string assemblyId;
            public string previewImage;
            public string[] guideViewNames;
        }

        /// <summary>The placeholder database Vuforia always holds, with one model target of the same name.</summary>
        public static ConfigData Empty { get; } = new ConfigData("--- EMPTY ---", new ModelTargetData
        {
            name = "--- EMPTY ---", assemblyId = string.Empty, previewImage = string.Empty, guideViewNames = new string[0]
        });

        readonly Dictionary<string, ModelTargetData> mModelTargets = new Dictionary<string, ModelTargetData>();

        public ConfigData(string fullPath, params ModelTargetData[] modelTargets)
        {
            FullPath = fullPath;
            foreach (var modelTarget in modelTargets)
            {
                mModelTargets[modelTarget.name] = modelTarget;
            }
        }

        public string FullPath { get; }
        public int NumImageTargets => 0;
        public int NumMultiTargets => 0;
        public int NumCylinderTargets => 0;
        public int NumObjectTargets => 0;
        public int NumVuMarkTargets => 0;
        public int NumModelTargets => mModelTargets.Count;

        public void CopyModelTargetNames(string[] names, int index) => mModelTargets.Keys.CopyTo(names, index);

        public bool ModelTargetExists(string name) => mModelTargets.ContainsKey(name);

        public void GetModelTarget(string name, out ModelTargetData modelTarget) => mModelTargets.TryGetValue(name, out modelTarget);
    }

    /// <summary>The device databases of the project: the placeholder and the .xml files under the dataset folder.</summary>
    class ConfigDataManager : IConfigDataManager
    {
        public static ConfigDataManager Instance { get; } = new ConfigDataManager();

        readonly Dictionary<string, ConfigData> mConfigData = new Dictionary<string, ConfigData> { [ConfigData.Empty.FullPath] = ConfigData.Empty };

        public int NumConfigDataObjects => mConfigData.Count;

        public void DoRead()
        {
            mConfigData.Clear();
            mConfigData[ConfigData.Empty.FullPath] = ConfigData.Empty;
            var folder = Path.Combine(Application.dataPath, "..", VuforiaUtilities.GlobalVars.DATA_SET_PATH);
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "*.xml"))
                {
                    mConfigData[Path.GetFileNameWithoutExtension(file)] = new ConfigData(file);
                }
            }
            Debug.Log($"Databases read: {mConfigData.Count}{string.Concat(mConfigData.Keys.Select(name => " " + name))}");
        }

        public bool ConfigDataExists(string name) => mConfigData.ContainsKey(name);

        public ConfigData GetConfigData(string name) => mConfigData.TryGetValue(name, out var data) ? data : new ConfigData(string.Empty);

        public IEnumerable<string> GetConfigDataNames(Func<ConfigData, bool> condition) =>
            mConfigData.Where(pair => condition(pair.Value)).Select(pair => pair.Key);
    }

    static class SHA256HashGenerator
    {
        public static string GetSHA256Hash(string text) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty))).ToLowerInvariant();
    }

    static class EulaRuntimeUtility
    {
        public static IEnumerable<string> JsonToVersionStrings(string json) =>
            JsonUtility.FromJson<Dictionary<string, string[]>>(json)["Values"];
    }

    static class ExtensionTypeProvider
    {
        public static VuforiaPluginType GetPluginType() => VuforiaPluginType.PLUGIN;
    }

    class UnityIntegratedPathProvider : IVuforiaPathProvider
    {
    }

    class PackageManagerPathProvider : IVuforiaPathProvider
    {
    }

    class PluginPathProvider : IVuforiaPathProvider
    {
    }

    static class VuforiaGuiStyles
    {
        public static GUIStyle UfoAddTargetButtonStyle { get; } = new GUIStyle();
    }

    static class GameObjectCreationMenu
    {
        public static void CreateAndConfigureGameObject(Func<GameObject> creator)
        {
            var gameObject = creator();
            if (gameObject)
            {
                Debug.Log("Created " + gameObject.name);
            }
        }
    }

    static class GameObjectFactory
    {
        public static GameObject CreateModelTarget(string dataSetName, string targetName) => new GameObject(targetName);
    }

    /// <summary>Checks the video-background settings of the configuration against the defaults.</summary>
    class VideoBackgroundConfigValidator
    {
        public VideoBackgroundConfigValidator(VuforiaConfiguration.VideoBackgroundConfiguration config, VideoBackgroundDefaultProvider defaults)
        {
        }

        public void ValidateAll() => Debug.Log("Video background configuration: the stand-in holds no rules to check");
    }

    class VideoBackgroundDefaultProvider
    {
    }

    class VideoBackgroundConfigMigrator
    {
        public VideoBackgroundConfigMigrator(VuforiaConfiguration.VideoBackgroundConfiguration config)
        {
        }

        public void MigrateAll() => Debug.Log("Video background configuration: the stand-in holds no migrations");
    }

    /// <summary>The configuration's serialized fields, edited in place.</summary>
    class SerializedGenericVuforiaConfiguration : IDisposable
    {
        public SerializedGenericVuforiaConfiguration(VuforiaConfiguration configuration)
        {
            VuforiaVersion = new SerializedObject(configuration).FindProperty("mVuforia.VuforiaVersion");
        }

        public SerializedProperty VuforiaVersion { get; }

        public void Dispose()
        {
        }
    }
}

namespace Vuforia.EditorClasses
{
    enum RedirectId
    {
        MODEL_TARGET,
    }

    /// <summary>A trackable's inspector data, read from its behaviour.</summary>
    abstract class TrackableAccessor
    {
        protected TrackableBehaviour mTarget;

        public abstract void ApplyDataSetProperties();

        public abstract void ApplyDataSetAppearance();
    }

    /// <summary>Edits a serialized object: the edits are applied when the scope ends.</summary>
    static class SerializedObjectExtensions
    {
        sealed class EditScope : IDisposable
        {
            readonly SerializedObject mSerializedObject;

            public EditScope(SerializedObject serializedObject)
            {
                mSerializedObject = serializedObject;
                serializedObject.Update();
            }

            public void Dispose() => mSerializedObject.ApplyModifiedProperties();
        }

        public static IDisposable Edit(this SerializedObject serializedObject) => new EditScope(serializedObject);

        public static T enumValue<T>(this SerializedProperty property) where T : Enum => (T)Enum.ToObject(typeof(T), property.enumValueIndex);

        public static GameObject gameObjectReferenceValue(this SerializedProperty property) => property.objectReferenceValue as GameObject;

        /// <summary>Rounds a float that differs from its rounded value by float noise only.</summary>
        public static void FixApproximatelyEqualFloatValues(this SerializedProperty property)
        {
            var rounded = (float)Math.Round(property.floatValue, 5);
            if (Math.Abs(rounded - property.floatValue) < 1e-6f)
            {
                property.floatValue = rounded;
            }
        }

        public static string StripStreamingAssetsFromPath(this string path) =>
            path.Replace("Assets/StreamingAssets/", string.Empty);
    }

    /// <summary>A model target's serialized fields, over its behaviour.</summary>
    public class SerializedModelTarget
    {
        readonly SerializedObject mSerializedObject;

        public SerializedModelTarget(SerializedObject serializedObject)
        {
            mSerializedObject = serializedObject;
        }

        ModelTargetBehaviour Behaviour => (ModelTargetBehaviour)mSerializedObject.targetObject;

        public IDisposable Edit() => mSerializedObject.Edit();

        public IEnumerable<ModelTargetBehaviour> GetBehaviours() => new[] { Behaviour };

        public IEnumerable<GameObject> GetGameObjects() => new[] { Behaviour.gameObject };

        public string GetDataSetName() => Path.GetFileNameWithoutExtension(DataSetPath);

        public string DataSetPath { get => Behaviour.DataSetPath; set => Behaviour.DataSetPath = value; }
        public string TrackableName { get => Behaviour.TrackableName; set => Behaviour.TrackableName = value; }
        public ModelTargetType ModelTargetType { get; set; }
        public bool InitializedInEditor { get; set; }
        public bool PreserveChildSize { get; set; }
        public float BaseSize { get; set; }
        public float AspectRatioXY { get; set; }
        public float AspectRatioXZ { get; set; }
        public Vector3 BBoxMin { get; set; }
        public Vector3 BBoxMax { get; set; }
        public Texture2D PreviewImage { get; set; }
        public string SelectedGuideView { get; set; } = string.Empty;
        public float Length { get => LengthProperty.floatValue; set => LengthProperty.floatValue = value; }
        public float Width { get => WidthProperty.floatValue; set => WidthProperty.floatValue = value; }
        public float Height { get => HeightProperty.floatValue; set => HeightProperty.floatValue = value; }
        public SerializedProperty LengthProperty => mSerializedObject.FindProperty("mLength");
        public SerializedProperty WidthProperty => mSerializedObject.FindProperty("mWidth");
        public SerializedProperty HeightProperty => mSerializedObject.FindProperty("mHeight");
        public SerializedProperty ShowBoundingBoxProperty => mSerializedObject.FindProperty("mShowBoundingBox");
        public SerializedProperty GuideViewDisplayMode => mSerializedObject.FindProperty("mGuideViewDisplayMode");
        public SerializedProperty GuideViewImage => mSerializedObject.FindProperty("mGuideViewImage");
        public SerializedProperty GuideViewModel => mSerializedObject.FindProperty("mGuideViewModel");
        public SerializedProperty GuideViewMaterial => mSerializedObject.FindProperty("mGuideViewMaterial");
        public Material GuideViewMaterial2D { get; set; }
        public Material GuideViewMaterial3D { get; set; }
        public SerializedProperty OverrideSnappingPose => mSerializedObject.FindProperty("mOverrideSnappingPose");
    }
}

/// <summary>The property form of Vuforia's gameObjectReferenceValue, as an older editor calls it; the newer calls the method
/// (Vuforia.EditorClasses.SerializedObjectExtensions). Declared outside Vuforia's namespaces so that each form finds its own.</summary>
static class SerializedPropertyGameObjectExtensions
{
    extension(SerializedProperty property)
    {
        public GameObject gameObjectReferenceValue => property.objectReferenceValue as GameObject;
    }
}
