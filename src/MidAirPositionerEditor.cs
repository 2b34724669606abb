/*
 * Inspector for MidAirPositionerBehaviour that shows the mid-air indicator and camera distance
 * fields and puts the anchor-position-confirmed event behind an "Advanced" foldout whose state is
 * serialized on the component.
 */
using UnityEngine;
using UnityEditor;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(MidAirPositionerBehaviour))]
public class MidAirPositionerEditor : Editor
{
    readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();
    SerializedProperty mMidAirIndicator;
    SerializedProperty mDistanceToCamera;
    SerializedProperty mAnchorPositionConfirmed;
    SerializedProperty mDisplayAdvanced;

    void OnEnable()
    {
        // These names must match the behaviour's serialized field names; a mismatch makes
        // FindProperty return null and drawing that field throws.
        mMidAirIndicator = serializedObject.FindProperty("MidAirIndicator");
        mDistanceToCamera = serializedObject.FindProperty("DistanceToCamera");
        mAnchorPositionConfirmed = serializedObject.FindProperty("OnAnchorPositionConfirmed");
        mDisplayAdvanced = serializedObject.FindProperty("mDisplayAdvanced");
        mNewVersionDrawer.LookupVersion();
    }

    public override void OnInspectorGUI()
    {
        VuforiaUtilities.DisableGuiForInactiveVuforia();
        EditorGUILayout.Space();
        EditorGUILayout.PropertyField(mMidAirIndicator);
        EditorGUILayout.PropertyField(mDistanceToCamera);
        mDisplayAdvanced.boolValue = EditorGUILayout.Foldout(mDisplayAdvanced.boolValue, "Advanced");
        if (mDisplayAdvanced.boolValue)
        {
            EditorGUILayout.PropertyField(mAnchorPositionConfirmed);
        }

        // Writes the foldout state and all field edits back together; edits made through
        // PropertyField are lost without it.
        serializedObject.ApplyModifiedProperties();
    }
}
