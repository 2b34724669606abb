/*
 * Inspector for PlaneFinderBehaviour whose mode popup decides which fields are drawn. The mode is
 * cached from the behaviour in OnEnable and, on change, written back through the behaviour's
 * property rather than a serialized property. Outside play mode, switching to AUTOMATIC assigns
 * the default plane indicator prefab and switching to INTERACTIVE clears it. AUTOMATIC shows the
 * indicator plus both hit-test events; INTERACTIVE shows height and the interactive event only,
 * under the "Advanced" foldout.
 */
using UnityEngine;
using UnityEditor;
using Vuforia;
using Vuforia.EditorClasses;

[CustomEditor(typeof(PlaneFinderBehaviour))]
public class PlaneFinderEditor : Editor
{
    readonly NewVersionDrawer mNewVersionDrawer = new NewVersionDrawer();
    SerializedProperty mInteractiveHitTestEvent;
    SerializedProperty mAutomaticHitTestEvent;
    SerializedProperty mPlaneIndicator;
    SerializedProperty mHeight;
    SerializedProperty mDisplayAdvanced;
    SerializedProperty mHitTestModeProperty;
    /// <summary>
    /// The popup reads this cached value each frame; it changes only in OnEnable and when the popup
    /// selection changes.
    /// </summary>
    HitTestMode mHitTestMode;
    PlaneFinderBehaviour mPlaneFinder;

    void OnEnable()
    {
        mPlaneFinder = (PlaneFinderBehaviour)target;
        mPlaneIndicator = serializedObject.FindProperty("PlaneIndicator");
        mHeight = serializedObject.FindProperty("Height");
        mInteractiveHitTestEvent = serializedObject.FindProperty("OnInteractiveHitTest");
        mAutomaticHitTestEvent = serializedObject.FindProperty("OnAutomaticHitTest");
        mDisplayAdvanced = serializedObject.FindProperty("mDisplayAdvanced");
        mHitTestMode = mPlaneFinder.HitTestMode;
        mNewVersionDrawer.LookupVersion();
    }

    public override void OnInspectorGUI()
    {
        VuforiaUtilities.DisableGuiForInactiveVuforia();
        EditorGUI.BeginChangeCheck();
        EditorGUILayout.BeginHorizontal();

        EditorGUILayout.PrefixLabel(new GUIContent("Mode",
            "The plane finding mode. AUTOMATIC mode periodically performs hit tests while INTERACTIVE mode requires manual input."));
        mHitTestMode = (HitTestMode)EditorGUILayout.EnumPopup(mHitTestMode);

        EditorGUILayout.EndHorizontal();
        if (EditorGUI.EndChangeCheck())
        {
            // The indicator is only replaced in edit mode, so a change made while playing keeps
            // the current indicator.
            if (!Application.isPlaying)
            {
                SetDefaultIndicatorObject(mHitTestMode);
            }

            // Set after the indicator so the behaviour receives the new mode with the matching
            // indicator already assigned.
            mPlaneFinder.HitTestMode = mHitTestMode;
        }

        if (mHitTestMode == HitTestMode.AUTOMATIC)
        {
            DrawForAutomaticHitTest();
        }
        else
        {
            DrawForInteractiveHitTest();
        }

        serializedObject.ApplyModifiedProperties();
    }

    void SetDefaultIndicatorObject(HitTestMode hitTestMode)
    {
        PlaneFinderBehaviour planeFinderBehaviour = (PlaneFinderBehaviour)target;
        if (hitTestMode == HitTestMode.AUTOMATIC)
        {
            GameObject defaultPlaneIndicator =
                AssetDatabase.LoadAssetAtPath<GameObject>(
                   VuforiaUtilities.GlobalVars.PREFABS_PATH + "DefaultPlaneIndicator.prefab");
            planeFinderBehaviour.PlaneIndicator = defaultPlaneIndicator;
        }
        else
        {
            planeFinderBehaviour.PlaneIndicator = null;
        }
    }

    void DrawForInteractiveHitTest()
    {
        // Both modes share the same foldout flag, so its open state carries over when the mode is
        // switched.
        mDisplayAdvanced.boolValue = EditorGUILayout.Foldout(mDisplayAdvanced.boolValue, "Advanced");
        if (mDisplayAdvanced.boolValue)
        {
            EditorGUILayout.PropertyField(mHeight);
            EditorGUILayout.PropertyField(mInteractiveHitTestEvent);
        }
    }

    void DrawForAutomaticHitTest()
    {
        EditorGUILayout.Space();
        EditorGUILayout.PropertyField(mPlaneIndicator);
        EditorGUILayout.Space();
        // In AUTOMATIC mode the interactive event stays visible alongside the automatic one.
        mDisplayAdvanced.boolValue = EditorGUILayout.Foldout(mDisplayAdvanced.boolValue, "Advanced");
        if (mDisplayAdvanced.boolValue)
        {
            EditorGUILayout.PropertyField(mHeight);
            EditorGUILayout.PropertyField(mInteractiveHitTestEvent);
            EditorGUILayout.PropertyField(mAutomaticHitTestEvent);
        }
    }
}
