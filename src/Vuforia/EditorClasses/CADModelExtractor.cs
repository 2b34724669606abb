using System;
using System.Collections.Generic;
using System.IO;
using UnityEditor;
using UnityEngine;
using Vuforia.SharpZipLib.Zip;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// Editor helper that unpacks the glTF models from a dataset's .dat archive into
    /// Assets/Models/&lt;dataset&gt;. It creates one Model.prefab per .gltf file.
    /// </summary>
    static class CADModelExtractor
    {
        const string UNITY_MATERIALS_FOLDER_NAME = "Materials";
        const string UNITY_MESHES_FOLDER_NAME = "Meshes";
        const string GLTF_ASSET_LOCATION = "Assets/Models";

        const string PREFAB_EXTENSION = ".prefab";

        internal static void ReadModels(string dataSetXMLPath)
        {
            var binaryDataPerPath = new Dictionary<string, byte[]>();
            var jsonDataPerPath = new Dictionary<string, string>();

            var xmlName = Path.GetFileName(dataSetXMLPath);
            // Authoring-info XML files are skipped and produce no models.
            if (xmlName != null && xmlName.EndsWith("authoringinfo.xml"))
            {
                return;
            }

            using (var zipStream = new ZipInputStream(File.OpenRead(dataSetXMLPath.Replace(".xml", ".dat"))))
            {
                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    // Ignore directories
                    if (entry.IsDirectory)
                        continue;

                    // Entries must stay within the dataset's model folder
                    if (!IsRelativeEntryName(entry.Name))
                    {
                        Debug.LogWarning("Skipping Zip file entry with invalid path: " + entry.Name);
                        continue;
                    }

                    // GLTF files are called .bin and contain mesh and material data
                    if (entry.Name.EndsWith(".bin"))
                    {
                        // Keys are archive paths. GLTFLoader looks buffer uris up in this
                        // dictionary relative to the .gltf file's folder. A later entry with the
                        // same name replaces an earlier one.
                        binaryDataPerPath[entry.Name] = ReadZipEntry(entry, zipStream);
                    }
                    // and .gltf files are JSON that describe the model and where to find specific meshes in specific bins
                    else if (entry.Name.EndsWith(".gltf"))
                    {
                        jsonDataPerPath[entry.Name] = ReadZipEntryString(entry, zipStream);
                    }
                }
            }

            // CreateFolder needs an existing parent, so Models is created before the dataset
            // folder.
            if (!AssetDatabase.IsValidFolder(GLTF_ASSET_LOCATION))
            {
                AssetDatabase.CreateFolder("Assets", "Models");
            }

            // Create a model root folder by the name of the dataset
            var dataSetName = Path.GetFileNameWithoutExtension(dataSetXMLPath);
            var modelsRoot = $"{GLTF_ASSET_LOCATION}/{dataSetName}";
            if(!AssetDatabase.IsValidFolder(modelsRoot))
            {
                AssetDatabase.CreateFolder(GLTF_ASSET_LOCATION, dataSetName);
            }

            var gameObjects = new List<GameObject>();
            var loader = new GLTFLoader();

            // For each model
            foreach (var kvp in jsonDataPerPath)
            {
                // Create model subfolder using the path defined by the .glTF
                // (a .glTF at the archive's root goes to the model root folder itself)
                var path = kvp.Key.Substring(0, Math.Max(0, kvp.Key.LastIndexOfAny(new[] { '/', '\\' })));
                var modelFolder = path.Length > 0 ? $"{modelsRoot}/{path}" : modelsRoot;
                if(!AssetDatabase.IsValidFolder(modelFolder))
                {
                    AssetDatabase.CreateFolder(modelsRoot, path);
                }

                // Create destination folders
                var materialsFolder = $"{modelFolder}/{UNITY_MATERIALS_FOLDER_NAME}";
                if (!AssetDatabase.IsValidFolder(materialsFolder))
                {
                    AssetDatabase.CreateFolder(modelFolder, UNITY_MATERIALS_FOLDER_NAME);
                }

                // Create Unity material instance that will be applied to the model
                var modelMaterial = new Material(Shader.Find("Standard"));
                modelMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f));
                AssetDatabase.CreateAsset(modelMaterial, $"{materialsFolder}/Material.asset");

                var unityMeshesFolder = $"{modelFolder}/{UNITY_MESHES_FOLDER_NAME}";
                if (!AssetDatabase.IsValidFolder(unityMeshesFolder))
                {
                    AssetDatabase.CreateFolder(modelFolder, UNITY_MESHES_FOLDER_NAME);
                }

                // Load GLTF content into a game object instance, that will be used to
                // construct a prefab
                loader.modelMaterial = modelMaterial;
                loader.unityMeshesFolderName = unityMeshesFolder;

                var loadedGameObject = loader.LoadGLTFFile(kvp.Key, kvp.Value, binaryDataPerPath);

                // A failed prefab is only logged. The instance is still collected so it can be
                // destroyed below.
                var prefab = PrefabUtility.CreatePrefab(modelFolder + "/Model" + PREFAB_EXTENSION, loadedGameObject);
                if (prefab == null)
                {
                    Debug.Log("Failed to create prefab!");
                }
                gameObjects.Add(loadedGameObject);
            }

            AssetDatabase.SaveAssets();

            // Only after serializing them, delete the instances
            // Reasoning:
            // Materials can't be saved as assets if they were the only ones referenced in a GameObject
            // that gets deleted before the material has been serialized
            foreach (var go in gameObjects)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        static byte[] ReadZipEntry(ZipEntry entry, ZipInputStream zipStream)
        {
            // A streamed entry's size may stand only in the descriptor after its data: read it to its end
            if (entry.Size < 0)
            {
                // A negative size means the length is unknown in the local header.
                var data = new MemoryStream();
                zipStream.CopyTo(data);
                return data.ToArray();
            }
            byte[] value = new byte[entry.Size];
            int totalRead = 0;
            int read;
            // Read can return fewer bytes than requested, so the loop runs until the array is full
            // or the stream ends.
            while (totalRead < value.Length && (read = zipStream.Read(value, totalRead, value.Length - totalRead)) > 0)
            {
                totalRead += read;
            }
            if (totalRead != entry.Size)
            {
                Debug.LogError("Could not extract the full data for Zip file entry.");
                // A short read yields an empty array. GLTFLoader stores no buffer content for
                // empty data, so meshes using it get no geometry.
                return new byte[0];
            }
            return value;
        }

        /// <summary>
        /// Rejects empty names, rooted paths and any ".." segment under either separator. For
        /// example, "a/../b" is rejected, while "a..b/c" is accepted.
        /// </summary>
        static bool IsRelativeEntryName(string name)
        {
            if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
                return false;
            foreach (var segment in name.Split('/', '\\'))
            {
                if (segment == "..")
                    return false;
            }
            return true;
        }

        static string ReadZipEntryString(ZipEntry entry, ZipInputStream zipStream)
        {
            MemoryStream stream = new MemoryStream(ReadZipEntry(entry, zipStream));
            // StreamReader decodes as UTF-8 unless a byte order mark says otherwise.
            return new StreamReader(stream).ReadToEnd();
        }
    }
}
