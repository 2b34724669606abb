/*
 * Swaps the configured matte shader for a replacement looked up by name, but only when the current
 * shader has the expected old name. Migrate returns true only when the swap happened. If there is
 * no matte shader, the name differs or the replacement is not found, the configuration is left
 * unchanged and Migrate returns false.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Replaces the matte shader with a new one.
    /// </summary>
    internal class MatteShaderPropertyMigration : AMigratableVideoBackgroundConfigProperty
    {
        readonly string mOldShaderName;
        readonly string mNewShaderName;

        public MatteShaderPropertyMigration(VuforiaConfiguration.VideoBackgroundConfiguration config,
            string oldShaderName, string newShaderName)
            : base(config)
        {
            mOldShaderName = oldShaderName;
            mNewShaderName = newShaderName;
        }

        public override bool Migrate()
        {
            if (Config.MatteShader == null ||
                Config.MatteShader.name != mOldShaderName)
            {
                return false;
            }

            var newShader = Shader.Find(mNewShaderName);

            // Shader.Find returns null when no shader with that name can be found, so the old
            // shader stays in place.
            if (newShader == null)
            {
                Debug.LogErrorFormat("Unable to find shader {0}", mNewShaderName);
                return false;
            }

            Config.MatteShader = newShader;
            return true;
        }
    }
}
