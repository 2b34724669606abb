/*
 * Before a texture under the dataset resources path or the editor resources path is imported,
 * forces its importer to treat it as a plain 2D texture shape.
 */
using UnityEditor;
using Vuforia.EditorClasses;

class AssetImportObserver : AssetPostprocessor
{
    void OnPreprocessTexture()
    {
        if (assetPath.Contains(VuforiaUtilities.GlobalVars.DATASET_RESOURCES_PATH)
            || assetPath.Contains(VuforiaUtilities.GlobalVars.EditorResourcesPath))
        {
            ((TextureImporter)assetImporter).textureShape = TextureImporterShape.Texture2D;
        }
    }
}
