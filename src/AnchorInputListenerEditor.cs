/*
 * Inspector for AnchorInputListenerBehaviour that hides the input-received event behind an
 * "Advanced" foldout whose open state is kept in the serialized mDisplayAdvanced field.
 */
using UnityEngine;
using UnityEditor;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(AnchorInputListenerBehaviour))]
public class AnchorInputListenerEditor : Editor
{
    readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();
    SerializedProperty mInputReceivedEvent;
    SerializedProperty mDisplayAdvanced;
    
    void OnEnable()
    {
        mInputReceivedEvent = serializedObject.FindProperty("OnInputReceivedEvent");
        mDisplayAdvanced = serializedObject.FindProperty("mDisplayAdvanced");
        mNewVersionDrawer.LookupVersion();
    }

    public override void OnInspectorGUI()
    {
        VuforiaUtilities.DisableGuiForInactiveVuforia();
        // The foldout state is written straight into the serialized property so it persists with
        // the component.
        mDisplayAdvanced.boolValue = EditorGUILayout.Foldout(mDisplayAdvanced.boolValue, "Advanced");
        if (mDisplayAdvanced.boolValue)
        {
            EditorGUILayout.PropertyField(mInputReceivedEvent);
            EditorGUILayout.Space();
        }

        // Applies the foldout state and any event edits together; without this neither would be
        // stored.
        serializedObject.ApplyModifiedProperties();
    }
}
