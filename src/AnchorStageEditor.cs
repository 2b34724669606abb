/*
 * Provides the inspector for AnchorStageBehaviour, keeping two hidden preview objects under the
 * target (a plane reference and a mid-air reference) and showing only the one that matches the
 * selected stage type. Awake creates any missing preview from its prefab, but only outside play
 * mode and when the target lives in a scene, and then activates the matching one. Each inspector
 * draw forces the target upright at unit scale. A play-mode change seen during drawing destroys
 * both previews. Picking a new stage type writes it to the serialized object and updates which
 * preview is visible.
 */
using System;
using UnityEditor;
using UnityEngine;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(AnchorStageBehaviour))]
public class AnchorStageEditor : Editor
{
    private SerializedProperty mPlaneReferenceProperty;
    private SerializedProperty mMidAirReferenceProperty;
    private SerializedProperty mSelectedStageTypeProperty;

    /// <summary>
    /// Last play-mode state seen by OnInspectorGUI, so a transition is handled once.
    /// </summary>
    private bool mWasPlaying = false;

    private bool IsTargetInScene
    {
        get
        {
            // An object with no scene has a null scene name, so it counts as not in a scene and
            // gets no previews.
            return ((AnchorStageBehaviour)target).gameObject.scene.name != null;
        }
    }

    private void Awake()
    {
        mPlaneReferenceProperty = serializedObject.FindProperty("mPlaneReference");
        mMidAirReferenceProperty = serializedObject.FindProperty("mMidAirReference");
        mSelectedStageTypeProperty = serializedObject.FindProperty("mSelectedStageType");

        if (!Application.isPlaying && IsTargetInScene)
        {
            SetupReferenceGameObject(mPlaneReferenceProperty, "GroundPlaneReference.prefab");
            SetupReferenceGameObject(mMidAirReferenceProperty, "MidAirReference.prefab");
            UpdateStageReference(mSelectedStageTypeProperty.enumValue<StageType>());
        }
    }

    public override void OnInspectorGUI()
    {
        // Comparing against the stored flag catches both entering and leaving play mode.
        if (EditorApplication.isPlayingOrWillChangePlaymode != mWasPlaying)
            OnChangePlayMode();

        // This runs on every inspector draw, so any tilt or scale edit made elsewhere is undone
        // while the target is shown.
        LockUpAndScale(((AnchorStageBehaviour)target).gameObject);

        EditorGUI.BeginChangeCheck();

        EditorGUILayout.BeginHorizontal();
        EditorGUILayout.PrefixLabel(new GUIContent("Stage Type", "The type of reference to be displayed."));
        StageType newSelection = (StageType)EditorGUILayout.EnumPopup(mSelectedStageTypeProperty.enumValue<StageType>());
        EditorGUILayout.EndHorizontal();

        if (EditorGUI.EndChangeCheck())
        {
            using (serializedObject.Edit())
            {
                // The int cast equals the enum index only while StageType values run 0, 1, 2 in
                // declaration order.
                mSelectedStageTypeProperty.enumValueIndex = (int)newSelection;
            }

            if (IsTargetInScene)
            {
                UpdateStageReference(newSelection);
            }
        }
    }

    private void SetupReferenceGameObject(SerializedProperty serializedProperty, string prefabName)
    {
        // An existing preview is kept, so running Awake again does not stack duplicates under the
        // target.
        if (serializedProperty.objectReferenceValue != null)
            return;

        using (serializedObject.Edit())
        {
            serializedProperty.objectReferenceValue = CreateReferencePrefab(prefabName);
        }
    }

    private void UpdateStageReference(StageType selectedStageType)
    {
        // Null previews are skipped. A stage type that is neither Planar nor MidAir leaves both
        // hidden.
        mPlaneReferenceProperty.gameObjectReferenceValue()?.SetActive(selectedStageType == StageType.Planar);
        mMidAirReferenceProperty.gameObjectReferenceValue()?.SetActive(selectedStageType == StageType.MidAir);
    }

    private GameObject CreateReferencePrefab(string prefabName)
    {
        GameObject go = Instantiate(AssetDatabase.LoadAssetAtPath<GameObject>("Assets/Vuforia/Prefabs/" + prefabName));
        go.transform.parent = ((AnchorStageBehaviour)target).transform;
        go.transform.localPosition = Vector3.zero;
        // The preview stays out of the hierarchy and the saved scene, and starts inactive until
        // UpdateStageReference picks it.
        go.hideFlags = HideFlags.HideAndDontSave;
        go.SetActive(false);
        return go;
    }

    private void OnChangePlayMode()
    {
        mWasPlaying = EditorApplication.isPlayingOrWillChangePlaymode;

        // After the previews are destroyed, the references are cleared so SetupReferenceGameObject
        // will build new ones the next time it runs.
        GameObject.DestroyImmediate(mMidAirReferenceProperty.objectReferenceValue);
        mMidAirReferenceProperty.objectReferenceValue = null;
        GameObject.DestroyImmediate(mPlaneReferenceProperty.objectReferenceValue);
        mPlaneReferenceProperty.objectReferenceValue = null;
    }

    private static void LockUpAndScale(GameObject go)
    {
        go.transform.up = Vector3.up;
        go.transform.localScale = Vector3.one;
    }
}
