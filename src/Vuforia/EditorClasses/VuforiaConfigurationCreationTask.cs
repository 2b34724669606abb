namespace Vuforia.EditorClasses
{
    /// <summary>
    /// First in the init list, so later tasks find the configuration already loaded.
    /// </summary>
    class VuforiaConfigurationCreationTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            // We load an settings object so that people checking in the project for the first time
            // won't have the asset created as part of the diff
            VuforiaConfigurationEditor.LoadConfigurationObject();
        }
    }
}
