namespace Vuforia.EditorClasses
{
    /// <summary>
    /// This class is the entry point for CI systems.
    /// </summary>
    class BuildCaller
    {
        /// <summary>
        /// Static parameterless methods that can be invoked by name through Unity's -executeMethod
        /// option.
        /// </summary>
        static void BuildAndroid()
        {
            new AndroidBuilder().Build();
        }

        static void BuildUWP()
        {
            new UwpBuilder().Build();
        }

        static void BuildIOS()
        {
            new IOSBuilder().Build();
        }
    }
}
