/*
 * Stores accepted EULA version strings as JSON in the configuration asset's EULAAcceptedVersions
 * field and reads them back. When no configuration asset exists, writing does nothing and reading
 * returns an empty collection.
 */
using System.Collections.Generic;
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// An implementation of IStringListSerializer. 
    /// This class is responsible for storing and retrieving the accepted Eula version strings in the configuration file.
    /// </summary>
    internal class ConfigEulaStringListSerializer : IStringListSerializer
    {
        /// <inheritdoc />
        public void SetStrings(IEnumerable<string> strings)
        {
            if (!VuforiaConfigurationEditor.DoesVuforiaConfigurationExist())
            {
                return;
            }

            // The whole collection is serialized into one JSON string that replaces the stored
            // value.
            var json = EulaEditorUtility.VersionStringsToJson(strings);
            var config = VuforiaConfigurationEditor.LoadConfigurationObject();

            config.Vuforia.EULAAcceptedVersions = json;

            // Marking the asset dirty before saving is required, or SaveAssets would skip the
            // changed configuration.
            EditorUtility.SetDirty(config);
            AssetDatabase.SaveAssets();
        }

        /// <inheritdoc />
        public IEnumerable<string> GetStrings()
        {
            if (!VuforiaConfigurationEditor.DoesVuforiaConfigurationExist())
            {
                return new string[0];
            }

            var data = VuforiaConfigurationEditor.LoadConfigurationObject().Vuforia.EULAAcceptedVersions;

            // An empty stored string yields an empty collection instead of being parsed as JSON.
            if(data.Equals(string.Empty) || data.Equals(""))
            {
                return new string[0];
            }

            return EulaRuntimeUtility.JsonToVersionStrings(data);
        }
    }
}
