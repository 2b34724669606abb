/*
 * A Unity inspector for model-target behaviours that binds each selected behaviour to a dataset
 * and target and keeps its scene helpers in step with that choice. Configuration enters through
 * OnEnable and the default-dataset path, or through the inspector drawers when the user changes a
 * field. Both routes call the same static updaters, which write size ratios, scale, bounding box
 * and preview image into the SerializedModelTarget. They also rebuild the child objects (editor
 * preview mesh, detection-position camera, default guide model) from a prefab that is regenerated
 * from the dataset XML when needed. A second class decides, once per target type, whether a
 * default database should be offered for import.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEditor;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Vuforia.EditorClasses
{
    [CustomEditor(typeof(ModelTargetBehaviour), true)]
    [CanEditMultipleObjects]
    public class ModelTargetEditor : Editor
    {
        /// <summary>
        /// Wrapper over the editor's serializedObject, created in OnEnable; every drawer and
        /// updater reads and writes target data through it.
        /// </summary>
        private SerializedModelTarget mSerializedObject;
        /// <summary>
        /// Static, so one ghost material is shared by all inspector instances; it is created lazily
        /// the first time a model preview is built.
        /// </summary>
        private static Material modelTargetGhostMaterial;
        private ImportDefaultDatabaseDrawer mImportDefaultDatabaseDrawer;
        private readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();

        private void Awake()
        {
            // The lambda reads the mSerializedObject field when the import callback runs, not now,
            // so it sees the wrapper that OnEnable creates after Awake.
            mImportDefaultDatabaseDrawer = new ImportDefaultDatabaseDrawer(
                DefaultDatabaseType.ModelTarget,
                () => SetDefaultDataset(mSerializedObject)
            );
        }

        internal static void UpdateAspectRatio(SerializedModelTarget serializedObject, Vector3 size)
        {
            // Stores the x size as the base and the other two axes as ratios to it; size (2, 1,
            // 0.5) gives BaseSize 2, AspectRatioXY 0.5, AspectRatioXZ 0.25. A zero x size makes
            // both ratios infinite or NaN under float division.
            serializedObject.BaseSize = size[0];
            serializedObject.AspectRatioXY = size[1] / size[0];
            serializedObject.AspectRatioXZ = size[2] / size[0];
        }

        internal static void UpdateScale(SerializedModelTarget serializedObject, Vector3 size)
        {
            // Applies to every behaviour behind the wrapper, so multi-object editing updates them
            // all.
            foreach (var behaviour in serializedObject.GetBehaviours())
            {
                // The root scale is reset to one, and the size ratio is applied only to children,
                // and only when PreserveChildSize is set.
                behaviour.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // Ratio of the behaviour's current x size to the dataset's x size; 1 against 2
                // gives 0.5, so a child at (2, 0, 0) with scale 1 moves to (1, 0, 0) with scale
                // 0.5.
                float scale = behaviour.GetSize()[0] / size[0];

                if (serializedObject.PreserveChildSize)
                {
                    foreach (Transform child in behaviour.transform)
                    {
                        child.localPosition = new Vector3(
                            child.localPosition.x * scale,
                            child.localPosition.y * scale,
                            child.localPosition.z * scale
                        );
                        child.localScale = new Vector3(
                            child.localScale.x * scale,
                            child.localScale.y * scale,
                            child.localScale.z * scale
                        );
                    }
                }
            }
        }

        internal static void UpdateBoundingBox(SerializedModelTarget serializedObject, Vector3 bboxMin, Vector3 bboxMax)
        {
            serializedObject.BBoxMin = bboxMin;
            serializedObject.BBoxMax = bboxMax;
        }

        internal static void UpdatePreviewImage(
            SerializedModelTarget serializedObject,
            ConfigData.ModelTargetData mtConfig
        )
        {
            // Names shorter than three characters skip the lookup entirely and leave PreviewImage
            // unchanged.
            if (serializedObject.GetDataSetName().Length >= 3)
            {
                string targetRelativePath = serializedObject.GetDataSetName();
                string dataSetPath = Path.Combine(
                    VuforiaUtilities.GlobalVars.DATASET_RESOURCES_PATH,
                    targetRelativePath
                );
                // First choice is a per-guide-view image; for dataset "Foo", assembly "A", target
                // "Car" and view "V1" the path is DATASET_RESOURCES_PATH/Foo/A/Car_V1_preview.jpg.
                // A null assemblyId combines with an empty string, which leaves the path
                // unchanged.
                string assetDatabasePath = Path.Combine(
                    Path.Combine(dataSetPath, mtConfig.assemblyId ?? ""),
                    mtConfig.name + "_" + serializedObject.SelectedGuideView + "_preview.jpg"
                );

                var previewImage = (Texture2D)AssetDatabase.LoadAssetAtPath(assetDatabasePath, typeof(Texture2D));

                // Fallback: use the config's own previewImage name (under the assembly folder when
                // there is one), else targetID + "_preview.jpg" directly under the dataset folder.
                if (previewImage == null)
                {
                    if (!string.IsNullOrEmpty(mtConfig.previewImage))
                    {
                        if (mtConfig.assemblyId != null)
                        {
                            dataSetPath = Path.Combine(dataSetPath, mtConfig.assemblyId);
                        }

                        dataSetPath = Path.Combine(dataSetPath, mtConfig.previewImage);
                    }
                    else
                    {
                        dataSetPath = Path.Combine(dataSetPath, mtConfig.targetID + "_preview.jpg");
                    }

                    previewImage = (Texture2D)AssetDatabase.LoadAssetAtPath(dataSetPath, typeof(Texture2D));
                }

                // Assigned even when both lookups fail, so a missing image clears any earlier
                // preview.
                serializedObject.PreviewImage = previewImage;

                // Previously shown preview textures that are no longer referenced become
                // unloadable here.
                SceneManager.Instance.UnloadUnusedAssets();
            }
        }

        private static void SetDefaultDataset(SerializedModelTarget serializedObject)
        {
            // Picks a dataset that has at least one model target, then a default target among that
            // dataset's model target names.
            var defaultDatasetName = VuforiaUtilities.GetDefaultDataset(c => c.NumModelTargets > 0);
            var defaultTarget = VuforiaUtilities.GetDefaultTarget(GetTrackableNames(
                ConfigDataManager.Instance.GetConfigData(defaultDatasetName)
            ));
            SetDataset(serializedObject, defaultDatasetName, defaultTarget);
        }

        private static void SetDataset(
            SerializedModelTarget serializedObject,
            string datasetName,
            string targetName
        )
        {
            // The dataset, target and all derived values are written inside the Edit() scope of
            // the wrapper.
            using (serializedObject.Edit())
            {
                ConfigData.ModelTargetData mtConfig;
                ConfigData configData = ConfigDataManager.Instance.GetConfigData(datasetName);
                configData.GetModelTarget(targetName, out mtConfig);

                serializedObject.DataSetPath = configData.FullPath.StripStreamingAssetsFromPath();
                serializedObject.TrackableName = targetName;

                // Ratios, scale and bounding box all come from the same config entry, so they stay
                // consistent with the chosen target.
                UpdateAspectRatio(serializedObject, mtConfig.size);
                UpdateScale(serializedObject, mtConfig.size);
                UpdateBoundingBox(serializedObject, mtConfig.bboxMin, mtConfig.bboxMax);
                UpdatePreviewImage(serializedObject, mtConfig);

                // Template targets have no dataset model, so no preview mesh or guide-view objects
                // are built for them.
                if (serializedObject.ModelTargetType != ModelTargetType.TEMPLATE)
                {
                    UpdateModelPreviewAndGuideViewControls(serializedObject, mtConfig.targetID);
                }
                // Set last; EditorConfigureTarget checks this flag, so the dataset is applied only
                // once per target and later inspector openings do not overwrite user edits.
                serializedObject.InitializedInEditor = true;
            }
        }

        public static void EditorConfigureTarget(
            ModelTargetBehaviour mtb,
            SerializedModelTarget serializedObject,
            string datasetName,
            string targetName
        )
        {
            // The scene manager is initialized before any config data or scene objects are
            // touched.
            if (!SceneManager.Instance.SceneInitialized)
            {
                SceneManager.Instance.InitScene();
            }

            // Skipped in play mode and for targets already initialized, so this only seeds new
            // targets in the editor.
            if (!serializedObject.InitializedInEditor && !EditorApplication.isPlaying)
            {
                SetDataset(serializedObject, datasetName, targetName);
            }
        }

        /// <summary>
        /// Same guard as the overload above, but the dataset and target come from the default
        /// selection instead of the caller.
        /// </summary>
        public static void EditorConfigureTarget(ModelTargetBehaviour mtb, SerializedModelTarget serializedObject)
        {
            if (!SceneManager.Instance.SceneInitialized)
            {
                SceneManager.Instance.InitScene();
            }

            if (!serializedObject.InitializedInEditor && !EditorApplication.isPlaying)
            {
                SetDefaultDataset(serializedObject);
            }
        }

        public void OnEnable()
        {
            var mtb = (ModelTargetBehaviour)target;
            mSerializedObject = new SerializedModelTarget(serializedObject);
            mNewVersionDrawer.LookupVersion();
            // Opening the inspector is what triggers first-time configuration of a freshly added
            // target.
            EditorConfigureTarget(mtb, mSerializedObject);
        }

        private static string[] GetTrackableNames(ConfigData dataSetData)
        {
            // The array is sized from NumModelTargets and filled from index zero, so a dataset
            // without model targets yields an empty array.
            string[] trackableNames = new string[dataSetData.NumModelTargets];
            dataSetData.CopyModelTargetNames(trackableNames, 0);
            return trackableNames;
        }

        public override void OnInspectorGUI()
        {
            VuforiaUtilities.DisableGuiForInactiveVuforia();
            mNewVersionDrawer.DrawForComponent();

            // The full inspector is drawn only when more than one config data object exists;
            // otherwise only the redirect button and default-database import are shown.
            if (ConfigDataManager.Instance.NumConfigDataObjects > 1)
            {
                using (mSerializedObject.Edit())
                {
                    ModelTargetType previousType = mSerializedObject.ModelTargetType;
                    var options = new[] { "Predefined", "Template" };
                    var modelTargetTypeValues = new[]
                    {
                        ModelTargetType.PREDEFINED,
                        ModelTargetType.TEMPLATE
                    };

                    // The popup works on indices: the current type is mapped to its position in
                    // modelTargetTypeValues, and the chosen position is mapped back, so options
                    // and values must keep the same order.
                    mSerializedObject.ModelTargetType = modelTargetTypeValues[
                        EditorGUILayout.Popup(
                            "Type",
                            modelTargetTypeValues.ToList().IndexOf(
                                mSerializedObject.ModelTargetType
                            ),
                            options
                        )
                    ];

                    // Computed after the popup writes the new type, so it is true only in the
                    // frame where the user switched types.
                    bool typeChanged = mSerializedObject.ModelTargetType != previousType;

                    switch (mSerializedObject.ModelTargetType)
                    {
                        case ModelTargetType.PREDEFINED:
                            DrawPredefinedTargetInspectorUI(typeChanged);
                            break;
                        // Any type other than PREDEFINED is drawn with the template UI.
                        default:
                            DrawTemplateTargetInspectorUI(typeChanged);
                            break;
                    }
                }
            }
            else
            {
                VuforiaUtilities.DrawRedirectButtonWithPrefixLabel(RedirectId.MODEL_TARGET, " ");
                mImportDefaultDatabaseDrawer.Draw();
            }
        }

        void OnSceneGUI()
        {
        }

        private bool IsModelRecoSetUp(SerializedModelTarget serializedModelTarget)
        {
            bool modelRecoSetUp = false;
            // Does not stop at the first match; the result is true if any Model Recognition
            // behaviour in the scene uses this target's dataset.
            foreach (var mrb in SceneManager.Instance.GetModelRecoBehavioursInScene())
            {
                if (mrb.Database.Equals(serializedModelTarget.GetDataSetName()))
                {
                    modelRecoSetUp = true;
                }
            }
            return modelRecoSetUp;
        }

        private void DrawPredefinedTargetInspectorUI(bool typeChanged)
        {
            bool editingSettings = false;
            bool showGuideView = false;

            if (ConfigDataManager.Instance.NumConfigDataObjects > 1)
            {
                // Draws the dataset and target pickers and reports whether either changed this
                // frame; only datasets with model targets are offered.
                bool datasetChanged =
                    VuforiaUtilities.DrawDatasetTrackableInspector<SerializedModelTarget>(
                            mSerializedObject,
                            false,
                            GetTrackableNames,
                            "Model Target",
                            c => c.NumModelTargets > 0
                        );

                bool modelRecoSetUp = IsModelRecoSetUp(mSerializedObject);
                bool sceneActive = false;

                // True if any of the edited objects is active in the hierarchy; this turns the
                // help box below from info into an error.
                foreach (GameObject go in mSerializedObject.GetGameObjects())
                {
                    if (go.activeInHierarchy)
                    {
                        sceneActive = true;
                    }
                }

                if (modelRecoSetUp)
                {
                    EditorGUILayout.HelpBox("Model Targets configured for Model Recognition need to be disabled in the scene.",
                        sceneActive ? MessageType.Error : MessageType.Info);
                }

                // Each size property is normalized before its field is drawn, so the field shows
                // the adjusted value.
                mSerializedObject.LengthProperty.FixApproximatelyEqualFloatValues();

                EditorGUILayout.PropertyField(
                    mSerializedObject.LengthProperty,
                    new GUIContent("Physical Length (m)")
                );

                mSerializedObject.WidthProperty.FixApproximatelyEqualFloatValues();
                EditorGUILayout.PropertyField(
                    mSerializedObject.WidthProperty,
                    new GUIContent("Physical Width (m)")
                );

                mSerializedObject.HeightProperty.FixApproximatelyEqualFloatValues();
                EditorGUILayout.PropertyField(
                    mSerializedObject.HeightProperty,
                    new GUIContent("Physical Height (m)")
                );

                EditorGUILayout.PropertyField(
                    mSerializedObject.ShowBoundingBoxProperty,
                    new GUIContent("Show Bounding Box")
                );

                VuforiaUtilities.DrawTrackableOptions(mSerializedObject, true, false);

                EditorGUI.BeginChangeCheck();
                EditorGUILayout.PropertyField(
                    mSerializedObject.GuideViewDisplayMode,
                    new GUIContent("Guide View Mode")
                );
                // Records whether the guide view mode changed; handled further down by rebuilding
                // the guide-view controls.
                editingSettings = EditorGUI.EndChangeCheck();

                ConfigData.ModelTargetData trackableData;
                // Fetched after the dataset picker has run, so trackableData describes any dataset
                // or target chosen in this same frame.
                ConfigDataManager.Instance.GetConfigData(mSerializedObject.GetDataSetName())
                    .GetModelTarget(mSerializedObject.TrackableName, out trackableData);

                if (!modelRecoSetUp)
                {
                    string[] options = trackableData.guideViewNames.ToArray();
                    if (options.Length > 0)
                    {
                        // A stored view not in the list (or an empty one) falls back to index 0,
                        // and the assignment below writes options[0] back, so the selection is
                        // normalized on every draw.
                        int indexOfName = options.ToList().IndexOf(mSerializedObject.SelectedGuideView);
                        if (indexOfName < 0)
                        {
                            indexOfName = 0;
                        }

                        EditorGUI.BeginChangeCheck();
                        int pickedIndex = EditorGUILayout.Popup(
                            "Guide View",
                            indexOfName,
                            options
                        );
                        mSerializedObject.SelectedGuideView = options[pickedIndex];
                        showGuideView = EditorGUI.EndChangeCheck();
                    }
                }
                else
                {
                    // With Model Recognition the stored view is cleared, since recognition chooses
                    // it.
                    mSerializedObject.SelectedGuideView = "";

                    EditorGUILayout.HelpBox("Guide View will be automatically selected by Model Recognition.",
                        MessageType.Info);
                }

                bool guideViewControlChanged = false;
                bool guideViewModelChanged = false;
                bool guideViewImageChanged = false;

                // The detection-position override only applies in 3D mode and is hidden when Model
                // Recognition drives the target.
                if (mSerializedObject.GuideViewDisplayMode.enumValueIndex == (int)ModelTargetBehaviour.GuideViewDisplayMode.Model3D)
                {
                    if (!modelRecoSetUp)
                    {
                        EditorGUI.BeginChangeCheck();
                        EditorGUILayout.PropertyField(
                            mSerializedObject.OverrideSnappingPose,
                            new GUIContent("Override Detection Position")
                        );
                        guideViewControlChanged = EditorGUI.EndChangeCheck();
                    }

                    EditorGUI.BeginChangeCheck();
                    EditorGUILayout.PropertyField(
                        mSerializedObject.GuideViewModel,
                        new GUIContent("Custom 3D GuideView Model")
                    );
                    guideViewModelChanged = EditorGUI.EndChangeCheck();
                }
                else if (mSerializedObject.GuideViewDisplayMode.enumValueIndex == (int)ModelTargetBehaviour.GuideViewDisplayMode.Image)
                {
                    EditorGUI.BeginChangeCheck();
                    EditorGUILayout.PropertyField(
                        mSerializedObject.GuideViewImage,
                        new GUIContent("Custom 2D GuideView Image")
                    );
                    guideViewImageChanged = EditorGUI.EndChangeCheck();
                }

                VuforiaUtilities.DrawRedirectButtonWithPrefixLabel(RedirectId.MODEL_TARGET, " ");
                mImportDefaultDatabaseDrawer.Draw();

                // The branches are exclusive and ordered: a dataset change rebuilds everything,
                // including guide-view controls, so the narrower refreshes below it are skipped in
                // that frame.
                if (datasetChanged)
                {
                    // Physical dimensions are reset to the new target's size, x/y/z mapping to
                    // length, width and height.
                    mSerializedObject.Length = trackableData.size[0];
                    mSerializedObject.Width = trackableData.size[1];
                    mSerializedObject.Height = trackableData.size[2];

                    UpdateAspectRatio(mSerializedObject, trackableData.size);
                    UpdateScale(mSerializedObject, trackableData.size);
                    UpdateBoundingBox(mSerializedObject, trackableData.bboxMin, trackableData.bboxMax);
                    UpdatePreviewImage(mSerializedObject, trackableData);
                    UpdateModelPreviewAndGuideViewControls(mSerializedObject, trackableData.targetID);
                }
                else if (showGuideView)
                {
                    // A new guide view only needs a different preview image.
                    UpdatePreviewImage(mSerializedObject, trackableData);
                }
                else if (editingSettings || guideViewControlChanged)
                {
                    // A changed display mode or override toggle rebuilds the guide-view child
                    // objects without touching the preview mesh.
                    AddGuideViewControls(mSerializedObject, trackableData.targetID);
                }

                // Runs independently of the chain above, so custom guide assets are pushed to the
                // behaviours even in a frame where the dataset also changed.
                if (guideViewModelChanged || guideViewImageChanged)
                {
                    UpdateGuideViewData(mSerializedObject);
                }

                if (mSerializedObject.PreviewImage)
                {
                    // Width is fixed at 512 and the height keeps the image's aspect ratio; a 1024
                    // by 512 image has ratio 2 and gets a maximum height of 256.
                    GUILayoutOption heightOption = GUILayout.MaxHeight(
                        (int)(512f / ((float)mSerializedObject.PreviewImage.width / mSerializedObject.PreviewImage.height))
                    );

                    GUILayout.Label(mSerializedObject.PreviewImage, GUILayout.ExpandWidth(false), GUILayout.Width(512f), heightOption);
                }
            }
        }

        private void DrawTemplateTargetInspectorUI(bool typeChanged)
        {
            bool editingSettings;
            bool guideViewModelChanged;

            // On switching to template, the trackable name is cleared and the geometry is reset
            // from an empty model-target config.
            if (typeChanged)
            {
                var emptyMTConfig = VuforiaUtilities.CreateEmptyModelTarget();
                mSerializedObject.TrackableName = string.Empty;
                mSerializedObject.Length = emptyMTConfig.size[0];
                mSerializedObject.Width = emptyMTConfig.size[1];
                mSerializedObject.Height = emptyMTConfig.size[2];

                UpdateAspectRatio(mSerializedObject, emptyMTConfig.size);
                UpdateScale(mSerializedObject, emptyMTConfig.size);
                UpdateBoundingBox(mSerializedObject, emptyMTConfig.bboxMin, emptyMTConfig.bboxMax);
            }

            EditorGUI.BeginChangeCheck();
            EditorGUILayout.PropertyField(
                mSerializedObject.GuideViewDisplayMode,
                new GUIContent("Guide View Mode")
            );
            editingSettings = EditorGUI.EndChangeCheck();

            guideViewModelChanged = false;
            if (mSerializedObject.GuideViewDisplayMode.enumValueIndex == (int)ModelTargetBehaviour.GuideViewDisplayMode.Model3D)
            {
                EditorGUI.BeginChangeCheck();
                EditorGUILayout.PropertyField(
                    mSerializedObject.GuideViewModel,
                    new GUIContent("Custom 3D GuideView Model")
                );
                guideViewModelChanged = EditorGUI.EndChangeCheck();
            }
            else if (mSerializedObject.GuideViewDisplayMode.enumValueIndex == (int)ModelTargetBehaviour.GuideViewDisplayMode.Image)
            {
                EditorGUI.BeginChangeCheck();
                EditorGUILayout.PropertyField(
                    mSerializedObject.GuideViewImage,
                    new GUIContent("Custom 2D GuideView Image")
                );
                // Shares the flag with the 3D branch, since both cases need the same
                // UpdateGuideViewData call.
                guideViewModelChanged = EditorGUI.EndChangeCheck();
            }

            if (guideViewModelChanged)
            {
                UpdateGuideViewData(mSerializedObject);
            }

            // A change of display mode rebuilds the default guide models under the first
            // ModelRecoBehaviour found; without one, nothing else happens.
            if (editingSettings)
            {
                ModelRecoBehaviour modelReco = FindObjectOfType<ModelRecoBehaviour>();
                string databaseName = null;
                if (modelReco != null)
                {
                    List<Transform> children = new List<Transform>();
                    // Matching children are collected first and destroyed in a second loop, so the
                    // transform hierarchy is not changed while it is being enumerated.
                    foreach (Transform modelRecoChild in modelReco.transform)
                    {
                        if (modelRecoChild.gameObject.name.StartsWith("DefaultGuide"))
                        {
                            children.Add(modelRecoChild);
                        }
                    }

                    foreach (Transform transform in children)
                    {
                        transform.gameObject.SetActive(true);
                        transform.parent = null;
                        DestroyImmediate(transform.gameObject);
                    }
                    children.Clear();

                    // If the shader is not found the previous GuideViewMaterial3D stays in use.
                    Shader depthContourShader = Shader.Find("Custom/DepthContour");
                    if (depthContourShader)
                    {
                        mSerializedObject.GuideViewMaterial3D = new Material(depthContourShader);
                    }

                    databaseName = modelReco.Database;
                    ConfigData configData = ConfigDataManager.Instance.GetConfigData(databaseName);
                    string[] targetNames = new string[configData.NumModelTargets];
                    configData.CopyModelTargetNames(targetNames, 0);

                    // One default guide model is created for every model target in the recognition
                    // database.
                    foreach (var name in targetNames)
                    {
                        ConfigData.ModelTargetData modelTargetData;
                        configData.GetModelTarget(name, out modelTargetData);

                        GameObject mtObject = GetTargetModel(
                            databaseName,
                            modelTargetData.targetID,
                            mSerializedObject.GuideViewMaterial3D,
                            "DefaultGuide3DModel_"
                        );

                        mtObject.transform.parent = modelReco.transform;
                        // The name built by GetTargetModel uses the target ID; it is replaced with
                        // the target name, and the "DefaultGuide" prefix keeps it matched by the
                        // cleanup loop above.
                        mtObject.name = "DefaultGuide3DModel_" + name;
                        // Kept inactive in the editor.
                        mtObject.SetActive(false);
                    }
                }
            }
        }

        // /////////////////////////////////////////////////////////////////////////////////////// //
        // Section CAD Model try generating
        // /////////////////////////////////////////////////////////////////////////////////////// //

        private static void UpdateModelPreviewAndGuideViewControls(
            SerializedModelTarget serializedObject,
            string targetID
            )
        {
            // Nothing is built in play mode.
            if (!EditorApplication.isPlaying)
            {
                // If the shader cannot be found the material stays null, and ApplyMaterial then
                // leaves the prefab's own materials in place.
                if (!modelTargetGhostMaterial)
                {
                    Shader ghostShader = Shader.Find("Custom/CameraDiffuse");
                    if (ghostShader)
                    {
                        modelTargetGhostMaterial = new Material(ghostShader);
                    }
                }

                AddModelPreviewInScene(
                    serializedObject,
                    targetID,
                    modelTargetGhostMaterial
                );

                // The preview mesh is built first, then the guide-view objects, each replacing its
                // earlier children.
                AddGuideViewControls(serializedObject, targetID);
            }
        }

        private static void AddModelPreviewInScene(
            SerializedModelTarget serializedObject,
            string targetId,
            Material material
            )
        {
            foreach (var mtb in serializedObject.GetBehaviours())
            {
                // Every behaviour gets the same dataset and target, so multi-object editing shows
                // the same preview on each.
                var dataSetName = serializedObject.GetDataSetName();
                UpdateMesh(mtb.gameObject, dataSetName, targetId, material);
            }
        }

        private static void UpdateGuideViewData(SerializedModelTarget serializedObject)
        {
            foreach (var mtb in serializedObject.GetBehaviours())
            {
                // The `as` casts store null when the assigned object is not of the expected type.
                mtb.m3DGuideViewModel = serializedObject.GuideViewModel.objectReferenceValue as GameObject;
                mtb.m2DGuideViewImage = serializedObject.GuideViewImage.objectReferenceValue as Texture2D;
            }
        }

        private static void AddGuideViewControls(SerializedModelTarget serializedObject, string targetId)
        {
            foreach (var mtb in serializedObject.GetBehaviours())
            {
                var dataSetName = serializedObject.GetDataSetName();
                var mtObject = mtb.gameObject;

                // Clean up old guide view objects
                var children = new List<Transform>();
                // Removes both detection cameras and default guide models, so repeated calls never
                // stack duplicates; collection and destruction are split to avoid changing the
                // hierarchy mid-enumeration.
                foreach (Transform mtChild in mtObject.transform)
                {
                    if (mtChild.gameObject.name.StartsWith("DetectionPositionControl") ||
                        mtChild.gameObject.name.StartsWith("DefaultGuide"))
                    {
                        children.Add(mtChild);
                    }
                }

                foreach (Transform transform in children)
                {
                    transform.gameObject.SetActive(true);
                    transform.parent = null;
                    DestroyImmediate(transform.gameObject);
                }
                children.Clear();

                // The sentinel empty dataset still gets its old objects removed, but nothing new
                // is created.
                if(dataSetName == "--- EMPTY ---")
                {
                    continue;
                }

                // Casts the serialized enum index straight to the enum, which relies on the
                // display-mode values matching their declaration order.
                mtb.GuideViewMode =
                    (ModelTargetBehaviour.GuideViewDisplayMode)serializedObject.GuideViewDisplayMode.enumValueIndex;

                // The detection-position camera exists only for 3D mode with the override enabled.
                if (mtb.GuideViewMode == ModelTargetBehaviour.GuideViewDisplayMode.Model3D &&
                    serializedObject.OverrideSnappingPose.boolValue)
                {
                    UpdateGuideViewControls(mtObject, dataSetName, targetId);
                }

                // Create the material for mGuideView2D
                Shader unlitShader = Shader.Find("Unlit/Transparent");
                if (unlitShader)
                {
                    serializedObject.GuideViewMaterial2D = new Material(unlitShader);
                }

                // Create the material for mGuideView3D
                Shader depthContourShader = Shader.Find("Custom/DepthContour");
                if (depthContourShader)
                {
                    // This material must be set before GetTargetModel below, which applies it to
                    // the new guide model.
                    serializedObject.GuideViewMaterial3D = new Material(depthContourShader);
                }

                GameObject modelGO = GetTargetModel(
                    dataSetName,
                    targetId,
                    serializedObject.GuideViewMaterial3D,
                    "DefaultGuide3DModel_"
                );

                // The default guide model is parented under the target and left inactive.
                modelGO.transform.parent = mtObject.transform;

                modelGO.SetActive(false);
            }

            // Runs once after all behaviours, releasing assets that the destroyed children no
            // longer reference.
            SceneManager.Instance.UnloadUnusedAssets();
        }

        private static void UpdateGuideViewControls(GameObject mtObject, string dataSetName, string targetId)
        {
            string xmlFileName = dataSetName + ".xml";
            string xmlFilePath = PosixPath.Join(VuforiaUtilities.GlobalVars.DATA_SET_PATH, xmlFileName);

            var xmlDoc = new XmlDocument();
            // A missing XML file leaves the document empty, so HasChildNodes is false and no
            // camera is created.
            if (File.Exists(xmlFilePath))
            {
                xmlDoc.Load(xmlFilePath);
            }

            if (xmlDoc.HasChildNodes)
            {
                // The camera pose comes from the EntryPoint node; without that node nothing is
                // created.
                XmlNode entryPointXmlNode = xmlDoc.SelectSingleNode("/QCARConfig/Assembly/EntryPoint");
                if (entryPointXmlNode != null)
                {
                    GameObject cameraGO = new GameObject
                    {
                        name = "DetectionPositionControl"
                    };

                    cameraGO.AddComponent<GuideViewCameraBehaviour>();

                    var camera = cameraGO.GetComponent<Camera>();
                    camera.nearClipPlane = 0.01f;
                    camera.fieldOfView = 45f;
                    camera.backgroundColor = Color.black;
                    camera.clearFlags = CameraClearFlags.SolidColor;

                    // Set camera's rotation and position
                    string rotation = entryPointXmlNode.Attributes["rotation"].Value;
                    string translation = entryPointXmlNode.Attributes["translation"].Value;

                    Quaternion rotQ;
                    VuforiaUtilities.OrientationFromStringArray(out rotQ, rotation.Split(' '));

                    Vector3 translateV;
                    VuforiaUtilities.TransformFromStringArray(out translateV, translation.Split(' '));

                    // Translation (x, y, z) is remapped to (x, -z, y) and the quaternion
                    // components are reordered and negated to match, before the pose matrix is
                    // built.
                    translateV = new Vector3(translateV.x, -translateV.z, translateV.y);
                    rotQ = new Quaternion(rotQ.z, rotQ.x, -rotQ.w, -rotQ.y);

                    var scale = Vector3.one;
                    var transformMatrix = Matrix4x4.TRS(translateV, rotQ, scale);

                    // The entry point is treated as a pose to invert: the inverse matrix's fourth
                    // column gives the camera position, and its third and second columns give the
                    // forward and up directions for LookRotation.
                    var inversedPose = Matrix4x4.Inverse(transformMatrix);
                    var position = inversedPose.GetColumn(3);
                    var dir = inversedPose.GetColumn(2);
                    var up = inversedPose.GetColumn(1);
                    var rot = Quaternion.LookRotation(dir, up);

                    // Parented without keeping world position, so the rotation and position set
                    // next are relative to the model target.
                    cameraGO.transform.SetParent(mtObject.transform, false);
                    cameraGO.transform.localRotation = rot;
                    cameraGO.transform.localPosition = position;
                }
            }
        }

        private static void UpdateMesh(
            GameObject mtObject,
            string dataSetName,
            string targetId,
            Material previewMaterial
            )
        {
            // Remove the previous mesh in mtObject
            var children = new List<Transform>();
            // Only children whose name starts with "EditorPreview" are replaced; GetTargetModel
            // names the new one with that prefix, so the next call removes it.
            foreach (Transform mtChild in mtObject.transform)
            {
                if (mtChild.gameObject.name.StartsWith("EditorPreview"))
                {
                    children.Add(mtChild);
                }
            }

            foreach (Transform transform in children)
            {
                transform.parent = null;
                DestroyImmediate(transform.gameObject);
            }

            // A null targetId only clears the old preview.
            if (targetId != null)
            {
                GameObject modelGO = GetTargetModel(
                    dataSetName,
                    targetId,
                    previewMaterial,
                    "EditorPreview_Model_"
                );

                modelGO.transform.parent = mtObject.transform;
            }

            SceneManager.Instance.UnloadUnusedAssets();
        }

        private static GameObject GetTargetModel(
            string dataSetName,
            string targetId,
            Material material,
            string modelNamePrefix
            )
        {
            // The prefab lives under Assets/Models/<dataset>/<targetId>/Model.prefab, and the XML
            // under Assets/StreamingAssets/Vuforia.
            string dbPath = "Models/" + dataSetName + "/" + targetId + "/Model.prefab";
            string prefabPath = Application.dataPath + "/" + dbPath;
            string xmlFileRelativePath = "StreamingAssets/Vuforia/" + dataSetName + ".xml";
            string xmlFilePath = Application.dataPath + "/" + xmlFileRelativePath;

            // if the prefabPath doesn't exist then regenerate the model
            if (!File.Exists(prefabPath))
            {
                CADModelExtractor.ReadModels(xmlFilePath);
            }

            // if the database is more recent than the model, then we have to regen the model
            if (File.GetLastWriteTimeUtc(prefabPath) < File.GetLastWriteTimeUtc(xmlFilePath))
            {
                CADModelExtractor.ReadModels(xmlFilePath);
            }

            GameObject modelGO = PrefabUtility.InstantiatePrefab(AssetDatabase.LoadAssetAtPath("Assets/" + dbPath, typeof(GameObject)) as GameObject) as GameObject;
            // The instance is detached from the prefab, so the material changes below are not tied
            // to the prefab asset.
            PrefabUtility.DisconnectPrefabInstance(modelGO);

            ApplyMaterial(modelGO, material);

            // The prefix decides which cleanup loop will later find and remove this object.
            modelGO.name = modelNamePrefix + targetId;

            return modelGO;
        }

        private static void ApplyMaterial(GameObject gameObject, Material material)
        {
            // A null material leaves the model's own materials untouched.
            if (!material)
            {
                return;
            }

            Bounds bbox = GetMaxBounds(gameObject);
            // For a bounding box 3 by 4 by 0 the diagonal is 5 and the threshold is 0.05.
            var diag = bbox.size.magnitude;
            var threshold = 0.01f * diag; // 1% of the maximum dimension in 3D

            // Includes inactive renderers, so hidden parts get the material too.
            MeshRenderer[] meshRenderers = gameObject.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer renderer in meshRenderers)
            {
                // Every renderer shares the one passed material, so the colors and threshold set
                // below change that single material for all of them and for any other model using
                // it.
                renderer.sharedMaterial = material;
                if (renderer.sharedMaterial)
                {
                    if (renderer.sharedMaterial.HasProperty("_ContourColor"))
                    {
                        renderer.sharedMaterial.SetColor(
                            "_ContourColor",
                            new Color(1.0f, 1.0f, 1.0f, 1.0f)
                        );
                    }

                    if (renderer.sharedMaterial.HasProperty("_SurfaceColor"))
                    {
                        renderer.sharedMaterial.SetColor(
                            "_SurfaceColor",
                            new Color(0.0f, 0.0f, 0.0f, 0.0f)
                        );
                    }

                    if (renderer.sharedMaterial.HasProperty("_DepthThreshold"))
                    {
                        renderer.sharedMaterial.SetFloat(
                            "_DepthThreshold",
                            threshold
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Starts as a zero-size box at the object's position, so the pivot is always inside the
        /// result even when all renderers lie elsewhere; only active renderers are included.
        /// </summary>
        private static Bounds GetMaxBounds(GameObject g)
        {
            // Get an initialized bounds
            var b = new Bounds(g.transform.position, Vector3.zero);

            // Get the max bounds including all child renderers
            var rList = g.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in rList)
            {
                b.Encapsulate(r.bounds);
            }

            return b;
        }
    }

    /// <summary>
    /// A callback whose invoke and serialize both do nothing, for places that need a callback
    /// object but no behaviour.
    /// </summary>
    internal class NullSerializableCallback: ISerializeableCallback
    {
        public void Invoke(){ }
        public void Serialize(string path, ISerializer serializer) { }
    }

    internal class DefaultDataBaseImportConditionChecker {

        /// <summary>
        /// Types already answered; a later call for them returns false unless forced.
        /// </summary>
        private readonly List<DefaultDatabaseType> mCheckedDefaultDatabaseTypes;
        private readonly IConfigDataManager mConfigDataManager;

        /// <summary>
        /// Maps each default database type to the test a dataset must pass to count as containing
        /// that type; the indexer throws KeyNotFoundException for a type not among its six keys.
        /// </summary>
        private readonly Dictionary<DefaultDatabaseType, Func<ConfigData, bool>> mConditionMap;

        public DefaultDataBaseImportConditionChecker(
            IConfigDataManager configDataManager)
        {
            mCheckedDefaultDatabaseTypes = new List<DefaultDatabaseType>();

            mConditionMap = new Dictionary<DefaultDatabaseType, Func<ConfigData, bool>>
            {
                {DefaultDatabaseType.ImageTarget, sITCondition},
                {DefaultDatabaseType.MultiTarget, sMuTCondition},
                { DefaultDatabaseType.CylinderTarget, sCTCondition},
                { DefaultDatabaseType.ModelTarget, sMoTCondition},
                { DefaultDatabaseType.ObjectTarget, sOTCondition},
                { DefaultDatabaseType.VuMark, sVMCondition}
            };
            mConfigDataManager = configDataManager;
        }

        public bool ShouldImportPackage (
            DefaultDatabaseType defaultDatabaseType, bool forceCheck = false)
        {
            // The first query for a type, or any forced one, runs the check; a forced call appends
            // the type again, which Contains treats the same as one entry.
            if (!forceCheck && mCheckedDefaultDatabaseTypes.Contains(defaultDatabaseType)) return false;

            mCheckedDefaultDatabaseTypes.Add(defaultDatabaseType);

            // Returns true only when no matching dataset name other than the "--- EMPTY ---"
            // sentinel exists; an empty result also gives true.
            return !mConfigDataManager.GetConfigDataNames(mConditionMap[defaultDatabaseType]).Any((string n) => n != "--- EMPTY ---");
        }

        /// <summary>
        /// Each condition counts a dataset as matching when it has at least one target of that
        /// kind.
        /// </summary>
        private static readonly Func<ConfigData, bool> sITCondition =
            c => c.NumImageTargets > 0;

        private static readonly Func<ConfigData, bool> sMuTCondition =
            c => c.NumMultiTargets > 0;

        private static readonly Func<ConfigData, bool> sCTCondition =
            c => c.NumCylinderTargets > 0;

        private static readonly Func<ConfigData, bool> sMoTCondition =
            c => c.NumModelTargets > 0;

        private static readonly Func<ConfigData, bool> sOTCondition =
            c => c.NumObjectTargets > 0;

        private static readonly Func<ConfigData, bool> sVMCondition =
            c => c.NumVuMarkTargets > 0;

    }
}
