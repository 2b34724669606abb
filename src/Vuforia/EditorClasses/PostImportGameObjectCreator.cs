/*
 * Stores a callback in a file in the project folder and replays it after the editor next processes
 * assets. SetCallback has the callback write itself through a BinaryFormatter-based serializer.
 * OnPostprocessAllAssets, which the editor calls after asset imports, reads the file back through
 * GameObjectCreationCallback.Deserialize and invokes whatever that returns.
 */
using System.IO;
using UnityEngine;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    class BinarySerializer : ISerializer
    {
        public void Serialize(string path, object serializableObject)
        {
            // FileMode.Create truncates an existing file, so only the most recently stored object
            // is kept.
            using (var stream = File.Open(path, FileMode.Create))
            {
                var bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bFormatter.Serialize(stream, serializableObject);
            }
        }

        public T Deserialize<T>(string path)
        {
            // FileMode.Open throws FileNotFoundException when nothing is stored, and an object of
            // another type makes the cast throw InvalidCastException.
            using (var stream = File.Open(path, FileMode.Open))
            {
                var bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return (T)bFormatter.Deserialize(stream);
            }
        }
    }

    class PostImportGameObjectCreator : AssetPostprocessor
    {
        /// <summary>
        /// Application.dataPath is the Assets folder, so adding ".." puts the file in the project
        /// root. FILE_NAME is a const, so using it before its declaration does not depend on
        /// initialization order.
        /// </summary>
        private static readonly string sPath = Path.Combine(
            Path.Combine(Application.dataPath, ".."), FILE_NAME);
        private static readonly ISerializer sSerializer = new BinarySerializer();
        private const string FILE_NAME = "postImport";

        internal static void SetCallback(ISerializeableCallback callback)
        {
            callback.Serialize(sPath, sSerializer);
        }

        static void OnPostprocessAllAssets(string[] importedAssets, string[] deletedAssets,
            string[] movedAssets, string[] movedFromAssetPaths)
        {
            var callback = GameObjectCreationCallback.Deserialize(sPath, sSerializer);
            // A null result is skipped.
            callback?.Invoke();
        }
    }
}
