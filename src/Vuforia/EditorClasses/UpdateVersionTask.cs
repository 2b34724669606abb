/*
 * Writes the running plugin version string into the configuration's VuforiaVersion property. The
 * serialized wrapper is used inside a using block so that it is disposed afterwards.
 */
namespace Vuforia.EditorClasses
{
    class UpdateVersionTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            var vuforiaConfigurationSerialized =
                new SerializedGenericVuforiaConfiguration(VuforiaConfigurationEditor.LoadConfigurationObject());
            using (vuforiaConfigurationSerialized)
            {
                vuforiaConfigurationSerialized.VuforiaVersion.stringValue = VuforiaUtilities.GetVuforiaVersion().ToString();
            }
        }
    }
}
