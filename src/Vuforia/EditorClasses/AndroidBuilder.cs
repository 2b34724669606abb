using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <inheritdoc />
    /// <summary>
    /// This class executes all necessary steps for a CI system to build The Android Vuforia Player.
    /// Use the AndroidBuilder by calling Build() on an instance of this class.
    /// </summary>
    class AndroidBuilder : APlayerBuilder
    {
        const string ANDROID_SDK_PATH = "-androidSdkPath";

        /// <summary>
        /// apkPath comes from the base class and is "." when no -outputPath was passed.
        /// </summary>
        protected override void BuildInternal(string[] scenes, string apkPath)
        {
            EditorUserBuildSettings.SwitchActiveBuildTarget(BuildTargetGroup.Android, BuildTarget.Android);

            var androidSdkPath = CommandLineParser.Parse(ANDROID_SDK_PATH);
            // Only a passed -androidSdkPath overrides the SDK root, otherwise the existing setting
            // stays.
            if (androidSdkPath != null)
            {
                SetAndroidSdkPath(androidSdkPath);
            }

            BuildPipeline.BuildPlayer(scenes, apkPath, BuildTarget.Android, BuildOptions.None); 
        }

        static void SetAndroidSdkPath(string androidSdkPath)
        {
            // Stored in editor preferences, so it persists beyond this build.
            EditorPrefs.SetString("AndroidSdkRoot", androidSdkPath);
            Debug.Log($"Set custom Android SDK Root path to {androidSdkPath}");
        }
    }
}
