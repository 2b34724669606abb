/*
 * Inspector for ContentPositioningBehaviour that shows the anchor stage and duplicate stage fields
 * and puts the content-placed event behind an "Advanced" foldout whose state is serialized on the
 * component.
 */
using UnityEngine;
using UnityEditor;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(ContentPositioningBehaviour))]
public class ContentPositioningEditor : Editor
{
    readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();
    SerializedProperty mAnchorStage;
    SerializedProperty mDuplicateStage;
    SerializedProperty mOnContentPlacedEvent;
    SerializedProperty mDisplayAdvanced;

    void OnEnable()
    {
        // These names must match the behaviour's serialized field names; a mismatch makes
        // FindProperty return null and drawing that field throws.
        mAnchorStage = serializedObject.FindProperty("AnchorStage");
        mDuplicateStage = serializedObject.FindProperty("DuplicateStage");
        mOnContentPlacedEvent = serializedObject.FindProperty("OnContentPlaced");
        mDisplayAdvanced = serializedObject.FindProperty("mDisplayAdvanced");
        mNewVersionDrawer.LookupVersion();
    }

    public override void OnInspectorGUI()
    {
        VuforiaUtilities.DisableGuiForInactiveVuforia();
        EditorGUILayout.Space();
        EditorGUILayout.PropertyField(mAnchorStage);
        EditorGUILayout.PropertyField(mDuplicateStage);
        mDisplayAdvanced.boolValue = EditorGUILayout.Foldout(mDisplayAdvanced.boolValue, "Advanced");
        if (mDisplayAdvanced.boolValue)
        {
            EditorGUILayout.PropertyField(mOnContentPlacedEvent);
        }

        EditorGUILayout.Space();
        // Writes the foldout state and all field edits back in one step; edits made through
        // PropertyField are lost without it.
        serializedObject.ApplyModifiedProperties();
    }
}
