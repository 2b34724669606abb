using UnityEditor;

namespace Vuforia.EditorClasses
{
    /// <inheritdoc />
    /// <summary>
    /// This class executes all necessary steps for a CI system to build The iOS Vuforia Player.
    /// Use the IOSBuilder by calling Build() on an instance of this class.
    /// </summary>
    class IOSBuilder : APlayerBuilder
    {
        /// <summary>
        /// The build target is switched first so the player builds with iOS settings. The output is
        /// an Xcode project folder, not a binary.
        /// </summary>
        protected override void BuildInternal(string[] scenes, string xcodeProjectPath)
        {
            EditorUserBuildSettings.SwitchActiveBuildTarget(BuildTargetGroup.iOS, BuildTarget.iOS);

            BuildPipeline.BuildPlayer(scenes, xcodeProjectPath, BuildTarget.iOS, BuildOptions.None);
        }
    }
}
