/*
 * Inspector for AnchorBehaviour that keeps two hidden preview children under the anchor, a
 * ground-plane reference and a mid-air reference, and shows only the one matching the selected
 * stage type. Awake creates any missing preview from its prefab when a scene object is edited
 * outside play mode, then activates the matching one. OnInspectorGUI draws a stage-type popup; on
 * change it writes the enum back and toggles the previews again. When the play-mode state flips,
 * both previews are destroyed and their references cleared. Each GUI pass also forces the object's
 * up axis to world up and its local scale to one.
 */
using System.Linq;
using UnityEditor;
using UnityEngine;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(AnchorBehaviour))]
public class AnchorEditor : Editor
{
    readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();
    SerializedProperty mPlaneReferenceProperty;
    SerializedProperty mMidAirReferenceProperty;
    SerializedProperty mSelectedStageTypeProperty;
    /// <summary>
    /// Last play-mode state seen by OnInspectorGUI; it starts false, so the first draw while
    /// entering play mode already triggers the preview cleanup.
    /// </summary>
    bool mWasPlaying;

    bool IsTargetInScene
    {
        // False when the target belongs to no loaded scene, such as a prefab asset, so no preview
        // children are created or toggled under it.
        get { return ((AnchorBehaviour)target).gameObject.scene.name != null; }
    }

    void Awake()
    {
        mPlaneReferenceProperty = serializedObject.FindProperty("mPlaneReference");
        mMidAirReferenceProperty = serializedObject.FindProperty("mMidAirReference");
        mSelectedStageTypeProperty = serializedObject.FindProperty("mSelectedStageType");

        // Previews are only built in edit mode; the stored stage type decides which of the two
        // starts active.
        if (!Application.isPlaying && IsTargetInScene)
        {
            SetupReferenceGameObject(mPlaneReferenceProperty, "GroundPlaneReference.prefab");
            SetupReferenceGameObject(mMidAirReferenceProperty, "MidAirReference.prefab");
            UpdateStageReference(mSelectedStageTypeProperty.enumValue<StageType>());
        }
        
        mNewVersionDrawer.LookupVersion();
    }

    public override void OnInspectorGUI()
    {
        // Compares with the cached state so cleanup runs once per transition, not on every
        // repaint.
        if (EditorApplication.isPlayingOrWillChangePlaymode != mWasPlaying)
        {
            OnChangePlayMode();
        }

        LockUpAndScale(((AnchorBehaviour)target).gameObject);
        VuforiaUtilities.DisableGuiForInactiveVuforia();
        mNewVersionDrawer.DrawForComponent();
        EditorGUI.BeginChangeCheck();
        EditorGUILayout.BeginHorizontal();

        EditorGUILayout.PrefixLabel(new GUIContent("Stage Type", "The type of reference to be displayed."));
        StageType newSelectedStageType =
            (StageType)EditorGUILayout.EnumPopup(mSelectedStageTypeProperty.enumValue<StageType>());

        EditorGUILayout.EndHorizontal();
        if (EditorGUI.EndChangeCheck())
        {
            using (serializedObject.Edit())
            {
                mSelectedStageTypeProperty.enumValueIndex = (int)newSelectedStageType;
            }

            if (IsTargetInScene)
            {
                UpdateStageReference(newSelectedStageType);
            }
        }
    }

    void SetupReferenceGameObject(SerializedProperty serializedProperty, string prefabName)
    {
        // An existing preview is reused, so calling Awake again does not stack duplicate children.
        if (serializedProperty.objectReferenceValue != null)
        {
            return;
        }

        using (serializedObject.Edit())
        {
            serializedProperty.objectReferenceValue = CreateReferencePrefab(prefabName);
        }
    }

    void UpdateStageReference(StageType selectedStageType)
    {
        // Either reference can be null after OnChangePlayMode cleared it, so each is checked
        // before toggling.
        GameObject planeReference = mPlaneReferenceProperty.gameObjectReferenceValue;
        if (planeReference != null)
        {
            planeReference.SetActive(selectedStageType == StageType.GROUND);
        }

        GameObject midAirReference = mMidAirReferenceProperty.gameObjectReferenceValue;
        if (midAirReference != null)
        {
            midAirReference.SetActive(selectedStageType == StageType.MID_AIR);
        }
    }

    GameObject CreateReferencePrefab(string prefabName)
    {
        GameObject referenceObject = Instantiate(AssetDatabase.LoadAssetAtPath<GameObject>(
            PosixPath.Join(VuforiaUtilities.GlobalVars.PREFABS_PATH, prefabName)));
        referenceObject.transform.parent = ((AnchorBehaviour)target).transform;
        referenceObject.transform.localPosition = Vector3.zero;
        // HideAndDontSave keeps the preview out of the hierarchy and out of the saved scene, which
        // is why Awake has to recreate it.
        referenceObject.hideFlags = HideFlags.HideAndDontSave;
        // Starts inactive; UpdateStageReference decides which preview becomes visible.
        referenceObject.SetActive(false);
        return referenceObject;
    }

    void OnChangePlayMode()
    {
        mWasPlaying = EditorApplication.isPlayingOrWillChangePlaymode;
        // DestroyImmediate is used because this runs in the editor, where deferred Destroy is not
        // allowed.
        DestroyImmediate(mMidAirReferenceProperty.objectReferenceValue);
        mMidAirReferenceProperty.objectReferenceValue = null;
        DestroyImmediate(mPlaneReferenceProperty.objectReferenceValue);
        mPlaneReferenceProperty.objectReferenceValue = null;
    }

    static void LockUpAndScale(GameObject go)
    {
        go.transform.up = Vector3.up;
        go.transform.localScale = Vector3.one;
    }
}
