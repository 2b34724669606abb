/*
 * Runs when the editor loads scripts, and only if the plugin is enabled in player settings. If
 * play mode is about to start, it runs just the version update; otherwise it defers full
 * initialization to the first editor update.
 */
using System.Collections.Generic;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    [InitializeOnLoad]
    static class InitializeOnLoadVuforiaTaskRunner
    {
        static readonly List<VuforiaLifeCycleTask> sEnterPlayModeTasks = new List<VuforiaLifeCycleTask>()
        {
            new UpdateVersionTask()
        };

        static InitializeOnLoadVuforiaTaskRunner()
        {
            var vuforiaShouldBeActive = VuforiaUtilities.IsVuforiaEnabledInPlayerSettings();

            if (!vuforiaShouldBeActive)
            {
                return;
            }

            // This is true only in the gap between pressing Play and actually playing.
            if (EditorApplication.isPlayingOrWillChangePlaymode && !EditorApplication.isPlaying)
            {
                OnEnterPlayMode();
            }
            else
            {
                EditorApplication.update += RunOnceOnInitialize;
            }
        }

        static void OnEnterPlayMode()
        {
            sEnterPlayModeTasks.ForEach(t => t.Execute());
        }

        public static void RunOnceOnInitialize()
        {
            // Unsubscribes first so that initialization runs once per load, even though update
            // fires every frame.
            EditorApplication.update -= RunOnceOnInitialize;

            VuforiaEditorInitializer.InitializeEditor();
        }
    }
}
