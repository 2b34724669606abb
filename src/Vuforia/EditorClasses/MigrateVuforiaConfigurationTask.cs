/*
 * Loads the configuration asset and migrates its video background settings, then marks the asset
 * dirty so that SaveAssets writes the changes to disk.
 */
using UnityEditor;

namespace Vuforia.EditorClasses
{
    class MigrateVuforiaConfigurationTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            var vuforiaConfiguration = VuforiaConfigurationEditor.LoadConfigurationObject();

            new VideoBackgroundConfigMigrator(vuforiaConfiguration.VideoBackground).MigrateAll();

            EditorUtility.SetDirty(vuforiaConfiguration);
            AssetDatabase.SaveAssets();
        }
    }
}
