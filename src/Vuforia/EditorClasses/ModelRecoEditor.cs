/*
 * Custom Unity inspector for ModelRecoBehaviour and its subclasses. It binds the serialized
 * Database string to a popup of the names that ConfigDataManager knows. That same string then
 * selects the config data whose model targets the instantiate button turns into inactive scene
 * objects, spaced along the X axis. OnSceneGUI draws a text label at the target's position in the
 * Scene view.
 */
using System.Linq;
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    [CustomEditor(typeof(ModelRecoBehaviour), true)]
    public class ModelRecoEditor : Editor
    {
        /// <summary>
        /// Cached in OnEnable and used by OnInspectorGUI, so the inspector relies on OnEnable
        /// having run first.
        /// </summary>
        SerializedProperty mDatabase;
        int mSelectedDatabaseIndex;

        void OnEnable()
        {
            mDatabase = serializedObject.FindProperty("Database");
        }

        public override void OnInspectorGUI()
        {
            if (!VuforiaUtilities.IsVuforiaEnabledInPlayerSettings())
            {
                VuforiaUtilities.DisableGuiForInactiveVuforia();
            }

            // Update values stored in serializedObject using SerializedProperty instances
            using (serializedObject.Edit())
            {
                EditorGUILayout.HelpBox("Select a Device Database that contains multiple Model Targets supporting " +
                    "Model Recognition.", MessageType.Info);

                // Only offer a selection if there is at least one data-set
                if (ConfigDataManager.Instance.NumConfigDataObjects > 0)
                {
                    // The always-true predicate keeps every config data name, so popup indices map
                    // one-to-one onto this array.
                    string[] dataSetNames = ConfigDataManager.Instance.GetConfigDataNames(c => true).ToArray();
                    // Stays -1 when the selected objects hold different databases, which leaves
                    // the popup without a selection and makes the instantiate button below do
                    // nothing.
                    int dataSetSelectedIndex = -1;

                    if (!mDatabase.hasMultipleDifferentValues)
                    {
                        // A stored name that is not in the list gives a negative index, which
                        // becomes 0 below; the popup result then writes the first name into
                        // Database.
                        dataSetSelectedIndex = VuforiaUtilities.GetIndexFromString(mDatabase.stringValue, dataSetNames);

                        //By default, select the first data-set in the list
                        if (dataSetSelectedIndex < 0)
                            dataSetSelectedIndex = 0;
                    }

                    // Now choose the one you're interested in.
                    EditorGUI.BeginChangeCheck();
                    var idx = EditorGUILayout.Popup("Database", dataSetSelectedIndex, dataSetNames);
                    EditorGUI.EndChangeCheck();
                    // Only a non-negative popup result is stored, so a mixed multi-selection keeps
                    // each object's own value until an entry is picked.
                    if (idx >= 0)
                    {
                        var databaseName = dataSetNames[idx];
                        mDatabase.stringValue = databaseName;
                    }

                    EditorGUILayout.Space();

                    //Instantiate all Model Targets
                    EditorGUILayout.Space();
                    EditorGUILayout.HelpBox("Instantiate Model Targets in the scene, for the selected database.", MessageType.Info);
                    if (GUILayout.Button("Instantiate Model Targets") && dataSetSelectedIndex >= 0)
                    {
                        // Looks up by the name just written to the property rather than by idx, so
                        // it uses the current popup choice.
                        ConfigData config = ConfigDataManager.Instance.GetConfigData(mDatabase.stringValue);

                        //Place the different ModelTarget at different alignXaxis position
                        //based on the magnitude of their size
                        var configModelTargetNames = new string[config.NumModelTargets];
                        config.CopyModelTargetNames(configModelTargetNames, 0);
                        float alignXaxis = 0.0f;
                        foreach(var modelTargetName in configModelTargetNames)
                        {
                            ConfigData.ModelTargetData modelTarget;
                            config.GetModelTarget(modelTargetName, out modelTarget);
                            // Offsets accumulate before each placement: size magnitudes 2 and 3
                            // put the first target at x = 2 and the second at x = 5.
                            alignXaxis += modelTarget.size.magnitude;
                            var modelTargetGameObject = GameObjectFactory.CreateModelTarget(mDatabase.stringValue, modelTargetName);
                            modelTargetGameObject.name = "ModelTarget_" + modelTargetName;
                            modelTargetGameObject.transform.position = Vector3.right * alignXaxis;
                            modelTargetGameObject.SetActive(false);
                        }
                    }
                    EditorGUILayout.Space();
                }
            }
        }

        public void OnSceneGUI()
        {
            // The cast holds because the attribute binds this editor only to ModelRecoBehaviour
            // and its subclasses.
            var obj = (ModelRecoBehaviour)target;
            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.LowerRight;
            style.fontSize = 18;
            style.normal.textColor = Color.white;
            Handles.Label(obj.transform.position, "Model \nRecognition", style);
        }
    }
}
