using System.Reflection;
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    internal class InternalGUIMethods
    {
        // Makes a text label styled like a hyperlink
        public static bool LinkLabel(string label, params GUILayoutOption[] options)
        {
            // The name and parameter types must match the non-public method exactly, or null is
            // returned.
            MethodInfo linkLabel = typeof(EditorGUILayout).GetMethod("LinkLabel",
                BindingFlags.Static |
                BindingFlags.NonPublic,
                null,
                new[] { typeof(string), typeof(GUILayoutOption[]) },
                new ParameterModifier[] { });
            if (linkLabel == null)
            {
                // fall back on an ordinary button if the internal method is removed
                return GUILayout.Button(label);
            }

            // The params array is passed as a single argument element.
            object[] arguments = { label, options };

            return (bool)linkLabel.Invoke(null, arguments);
        }
    }
}
