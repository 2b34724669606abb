/*
 * Runs the tasks in sTasks, here only a database read, each time the Unity editor finishes
 * processing a batch of imported, deleted or moved assets.
 */
using System.Collections.Generic;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    class AssetPostProcessTaskRunner : AssetPostprocessor
    {
        static readonly List<VuforiaLifeCycleTask> sTasks = new List<VuforiaLifeCycleTask>()
        {
            new ReadDatabasesTask()
        };

        static void OnPostprocessAllAssets(
            string[] importedAssets,
            string[] deletedAssets,
            string[] movedAssets,
            string[] movedFromAssetPaths)
        {
            sTasks.ForEach(t => t.Execute());
        }
    }
}
