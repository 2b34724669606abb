/*
 * Tells the shared ConfigDataManager instance to re-read its data.
 */
namespace Vuforia.EditorClasses
{
    class ReadDatabasesTask : VuforiaLifeCycleTask
    {
        public void Execute()
        {
            ConfigDataManager.Instance.DoRead();
        }
    }
}
