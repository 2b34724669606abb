using System.IO;
using System.Linq;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// This is an abstract class for building a Vuforia player.
    /// 
    /// Use the builders by calling Build() on an instance of this class.
    /// Platform/ABI/SDK specific stuff, like the custom Android SDK path, are parsed from the command line
    /// </summary>
    abstract class APlayerBuilder
    {
        const string ASSETS_ROOT = "Assets";
        const string LICENSE_KEY_PARAM = "-licenseKey";
        const string OUTPUT_PATH_PARAM = "-outputPath"; 
        const string CURRENT_DIR = ".";

        protected abstract void BuildInternal(string[] scenes, string outputPath);

        /// <summary>
        /// Setup must come first so Vuforia is enabled and the license is set before any scene is
        /// built.
        /// </summary>
        public void Build()
        {
            SetupProject();

            BuildInternal(GetScenesInProject(), GetOutputPath());
        }

        static void SetupProject()
        {
            PlayerSettings.SetPlatformVuforiaEnabled(BuildTargetGroup.iOS, true);
            PlayerSettings.SetPlatformVuforiaEnabled(BuildTargetGroup.Android, true);
            PlayerSettings.SetPlatformVuforiaEnabled(BuildTargetGroup.WSA, true);
            
            // An absent or empty -licenseKey leaves the stored license key unchanged.
            var licenseKey = CommandLineParser.Parse(LICENSE_KEY_PARAM);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                LicenseKeyUtility.SetLicenseKey(licenseKey);
            }
            
            LicenseKeyUtility.ResetUfoGlobalKey();
            // Marks the EULA of the current Vuforia version as accepted.
            EulaVersioningUtility.CreateDefaultEulEulaVersioningUtility().AcceptCurrentVuforiaVersion();
        }

        static string[] GetScenesInProject()
        {
            return GetScenesInDirectory(ASSETS_ROOT);
        }

        static string GetOutputPath()
        {
            // Without -outputPath, the player is written to the current working directory.
            return CommandLineParser.Parse(OUTPUT_PATH_PARAM) ?? CURRENT_DIR;
        }

        static string[] GetScenesInDirectory(string dir)
        {
            // Every .unity file under Assets, at any depth, is built. Sorting by path with the
            // default string comparer keeps the order repeatable, e.g. "Assets/A.unity" before
            // "Assets/B/C.unity".
            return Directory.GetFiles(dir, "*.unity", SearchOption.AllDirectories)
                            .OrderBy(p => p)
                            .ToArray();
        }
    }
}
