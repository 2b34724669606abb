using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    static class EulaEditorUtility
    {
        /// <summary>
        /// Returns the json string used in storing the data in the configuration file.
        /// </summary>
        /// <param name="strings">the collection which was to be serialized</param>
        public static string VersionStringsToJson (IEnumerable<string> strings)
        {
            // JsonUtility cannot serialize a bare array, so the strings are wrapped in a struct
            // field, e.g. {"Values":["a","b"]}.
            var data = new EulaVersionStrings {Values = strings.ToArray()};

            return JsonUtility.ToJson(data);
        }

        struct EulaVersionStrings
        {
            public string[] Values;
        }
    }
}
