/*
 * Runs the initialization tasks in list order, only after EulaChecker confirms acceptance; if the
 * popup is declined, none of them run.
 */
using System.Collections.Generic;

namespace Vuforia.EditorClasses
{
    static class VuforiaEditorInitializer
    {
        /// <summary>
        /// Creation and migration come first, so later tasks that load the configuration see the
        /// migrated asset.
        /// </summary>
        static readonly List<VuforiaLifeCycleTask> sTasks = new List<VuforiaLifeCycleTask>()
        {
            new VuforiaConfigurationCreationTask(),
            new MigrateVuforiaConfigurationTask(),
            new CheckPlayerSettingsTask(),
            new UpdateUfoLicensesTask(),
            new UpdateVuforiaAssetsTask()
        };

        public static void InitializeEditor()
        {
            EulaChecker.CheckEula(RunInitTasks);
        }

        static void RunInitTasks()
        {
            sTasks.ForEach(t => t.Execute());
        }
    }
}
