using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// Utility class for removing all default Vuforia assets contained in a Unity project.
    /// </summary>
    internal static class VuforiaAssetCleaner
    {
        // Path to Vuforia asset files in the Unity project:
        // - paths are relative to the Unity project's "Asset" folder
        // - "Editor/Vuforia"                   Vuforia editor files
        // - "Resources"                        contains Vuforia configuration file:
        //                                      * VuforiaConfiguration.asset
        // - "StreamingAssets/Vuforia"          Vuforia streaming assets
        // - "Vuforia"                          Vuforia assets folder
        // - If more assets are added to these locations after a Vuforia release,
        //   they will be removed by the cleaner as well.
        private static readonly ICollection<string> sRelativeAssetPaths;

        /// <summary>
        /// Entries are files or folders under the Assets folder and are deleted in this order.
        /// </summary>
        static VuforiaAssetCleaner()
        {
            var relativeAssetPaths = new List<string>();

            relativeAssetPaths.Add("Editor/Vuforia");
            relativeAssetPaths.Add("Resources/VuforiaConfiguration.asset");
            relativeAssetPaths.Add("StreamingAssets/Vuforia");
            relativeAssetPaths.Add("Vuforia");

            sRelativeAssetPaths = relativeAssetPaths;
        }

        /// <summary>
        /// Determines if any of vuforia's assets are present based on their paths.
        /// </summary>
        public static bool AreVuforiaAssetsPresent()
        {
            // True as soon as any one entry exists.
            return sRelativeAssetPaths
                .Any(path => PathExists(Application.dataPath + "/" + path));
        }

        public static void CleanVuforiaAssets()
        {
            // Refresh afterwards so the asset database drops the removed files.
            sRelativeAssetPaths.ForEach(DeleteFileOrDirectory);

            AssetDatabase.Refresh();
        }

        private static void DeleteFileOrDirectory(string path)
        {
            var fullPath = Application.dataPath + "/" + path;

            if (!PathExists(fullPath))
            {
                // there is no file/folder here
                return;
            }

            // The parent is taken before deletion, then pruned once the entry is gone.
            var parentDirectory = new FileInfo(fullPath).Directory.FullName;

            DeleteFileOrDirectoryIncludingMetaFile(fullPath);

            DeleteEmptyParentDirectory(parentDirectory);
        }

        private static void DeleteEmptyParentDirectory(string path)
        {
            // Windows paths use backslashes, Application.dataPath uses forward slashes
            path = path.Replace("\\", "/");
            // For "Resources/VuforiaConfiguration.asset", the Resources folder goes only if no
            // files remain. The climb then stops at the Assets folder itself.
            if (path == Application.dataPath || Directory.GetFiles(path).Length != 0)
            {
                // don't delete the data directory and don't delete the directory if it's not empty
                return;
            }

            DeleteFileOrDirectoryIncludingMetaFile(path);

            // Climbs one level at a time until a folder still holds files or the Assets folder is
            // reached.
            DeleteEmptyParentDirectory(Directory.GetParent(path).FullName);
        }

        private static void DeleteFileOrDirectoryIncludingMetaFile(string path)
        {
            // Unity keeps a .meta file beside every asset and folder; deleting both leaves no
            // orphaned .meta behind.
            FileUtil.DeleteFileOrDirectory(path);
            FileUtil.DeleteFileOrDirectory(path + ".meta");
        }

        private static bool PathExists(string fullPath)
        {
            return File.Exists(fullPath) || Directory.Exists(fullPath);
        }
    }
}
