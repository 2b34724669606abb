/*
 * Asks the plugin asset importer to update assets, passing a NullSerializableCallback.
 */
namespace Vuforia.EditorClasses
{
    class UpdateVuforiaAssetsTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            VuforiaUtilities.VuforiaAssetImporter.UpdateAssets(new NullSerializableCallback());
        }
    }
}
