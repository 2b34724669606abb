using UnityEngine;
using System.IO;
using System.Linq;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// This class is responsible for determining if certain 3rd party plugins are present in the unity project
    /// </summary>
    static class ThirdPartyPluginLocator
    {
        /// <summary>
        /// Looks at all *core*.aar files to determine whether the plugin is present or not
        /// </summary>
        /// <returns> A flag whether this ARCore package is present </returns>
        public static bool IsARCorePluginInProject()
        {
            // Any folder named Plugins at any depth counts if it holds an .aar with "core" in its
            // name, e.g. "Plugins/Android/some-core-1.aar".
            string[] pluginPaths = Directory.GetDirectories(Application.dataPath, "Plugins", SearchOption.AllDirectories);
            return pluginPaths.Any(dir =>
           {
                // the archive shall contain 'core' in its name
                return Directory.GetFiles(dir, "*core*.aar", SearchOption.AllDirectories).Any();
           });
        }
    }
}
