using UnityEditor;

namespace Vuforia.EditorClasses
{
    /// <inheritdoc />
    /// <summary>
    /// This class executes all necessary steps for a CI system to build The UWP Vuforia Player.
    /// Use the UwpBuilder by calling Build() on an instance of this class.
    /// </summary>
    class UwpBuilder : APlayerBuilder
    {
        protected override void BuildInternal(string[] scenes, string outputPath)
        {
            // The active target is switched before building, so editor state that depends on the
            // platform matches the WSAPlayer build.
            EditorUserBuildSettings.SwitchActiveBuildTarget(BuildTargetGroup.WSA, BuildTarget.WSAPlayer);

            BuildPipeline.BuildPlayer(scenes, outputPath, BuildTarget.WSAPlayer, BuildOptions.None);
        }
    }
}
