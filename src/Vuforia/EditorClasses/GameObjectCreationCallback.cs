using System;
using System.Reflection;
using System.IO;

using UnityEngine;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// This class represents a callback that can create a GameObject via a static method
    /// and add it to the scene root. Due to the nature of how the callbacks work this callback can only
    /// contain static creation methods.
    /// This cannot be avoided due to the way that scripts get recompiled in Unity.
    /// If we recompile a script in the middle instance (e.g. because we created a new file
    /// or updated one via script) then all instance methods of the script object will be copied
    /// to the new one. This means that we can keep the current object alive and bound if necessary.
    /// Even though the callback might be running then.
    /// </summary>
    class GameObjectCreationCallback : ISerializeableCallback
    {
        readonly Func<GameObject> mGameObjectCreator;
        /// <summary>
        /// Does nothing when constructed with a null creator.
        /// </summary>
        public void Invoke()
        {
            if (mGameObjectCreator == null)
            {
                return;
            }
            GameObjectCreationMenu.CreateAndConfigureGameObject(mGameObjectCreator);
        }
        
        public GameObjectCreationCallback(Func<GameObject> gameObjectCreator)
        {
            mGameObjectCreator = gameObjectCreator;
        }

        /// <summary>
        /// Only the reflected type and method name are stored. Deserialize can only find the
        /// creator again if it is a public static method; anything else comes back as a callback
        /// that returns null.
        /// </summary>
        public void Serialize(string path, ISerializer serializer)
        {
            if (mGameObjectCreator == null)
            {
                Debug.LogError("Callback not set, not serializing.");
                return;
            }
            // ReflectedType can be null, and then a null type name is written.
            var assemblyQualifiedTypeName = mGameObjectCreator.Method.ReflectedType?.AssemblyQualifiedName;
            var methodName = mGameObjectCreator.Method.Name;

            var serializedMethod = new SerializedMethod
            {
                TypeName = assemblyQualifiedTypeName,
                MethodName = methodName
            };
            serializer.Serialize(path, serializedMethod);
        }

        public static GameObjectCreationCallback Deserialize(string path, ISerializer serializer)
        {
            // A missing file means nothing is pending, so null is returned.
            if (!File.Exists(path))
                return null;
            var serializedMethod = serializer.Deserialize<SerializedMethod>(path);
            if (serializedMethod == null)
                return null;
            // The type is resolved once here. Method lookup and invocation wait until Invoke runs.
            var type = Type.GetType(serializedMethod.TypeName);
            Func<GameObject> callbackAction = () => type?.GetMethod(
                    serializedMethod.MethodName,
                    BindingFlags.Static | BindingFlags.Public)?.Invoke(null, null) as GameObject;
            // The file is consumed, so a second Deserialize on the same path returns null.
            File.Delete(path);
            return new GameObjectCreationCallback(callbackAction);
        }

        [Serializable]
        class SerializedMethod
        {
            public string TypeName;
            public string MethodName;
        }
    }
}
