// The editor start, doing the Unity Editor's part for the Vuforia editor extension in place of the Unity Editor,
// on the Unity project in the current folder (its Assets). It takes these steps from its command line, in order:
//   vuforia on|off                  sets the player setting "Vuforia enabled" and tells VuforiaEnabledEventHandler
//   load                            runs the [InitializeOnLoad] static constructors, then one editor update
//   inspect <component type>        adds the component to a new GameObject, creates the editor that [CustomEditor]
//                                   names for it (Awake, OnEnable), runs editor updates for a second, then OnInspectorGUI,
//                                   then, as the Scene view does, OnSceneGUI when the editor has one
//   import <asset path>...          the import callbacks for those assets (a texture gets a TextureImporter)
//   switch <BuildTarget>            switches the build target, then the platform-change callbacks
//   build                           the pre-build callbacks
//   execute <Class.Method> [-outputPath p] [-licenseKey k] [-androidSdkPath s]   the static method, as -executeMethod
// The setting VUFORIA_VERSION_URL points the version look-up at a server (VersionLookupService.SetOverrideURL).
// When the steps run out, the editor runs its updates for a second more, then closes.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEditor;
using UnityEditor.Build;
using UnityEditor.Build.Reporting;
using UnityEngine;
using Vuforia.EditorClasses;

var types = typeof(VuforiaEditorInitializer).Assembly.GetTypes();
var versionUrl = Environment.GetEnvironmentVariable("VUFORIA_VERSION_URL");
if (!string.IsNullOrEmpty(versionUrl))
{
    VersionLookupService.SetOverrideURL(versionUrl, "Token stand-in");
}

for (var i = 0; i < args.Length; i++)
{
    var stepEnd = Array.FindIndex(args, i + 1, IsStep);
    Console.WriteLine("> " + string.Join(" ", args[i..(stepEnd < 0 ? args.Length : stepEnd)]));
    switch (args[i])
    {
        case "vuforia":
            var enabled = args[++i] == "on";
            foreach (var group in VuforiaUtilities.GetVuforiaSupportedBuildTargetGroups())
            {
                PlayerSettings.SetPlatformVuforiaEnabled(group, enabled);
            }
            new VuforiaEnabledEventHandler().OnVuforiaEnabledValueChanged(enabled);
            break;
        case "load":
            foreach (var type in types.Where(type => type.GetCustomAttribute<InitializeOnLoadAttribute>() != null))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
            EditorApplication.update?.Invoke();
            break;
        case "inspect":
            var componentType = types.Single(type => type.Name == args[i + 1] && typeof(Component).IsAssignableFrom(type));
            i++;
            var component = new GameObject(componentType.Name).AddComponent(componentType);
            var editor = Editor.CreateEditor(component);
            RunUpdates(TimeSpan.FromSeconds(1));
            editor.OnInspectorGUI();
            editor.GetType().GetMethod("OnSceneGUI", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(editor, null);
            break;
        case "import":
            var assets = args.Skip(i + 1).TakeWhile(arg => !IsStep(arg)).ToArray();
            i += assets.Length;
            foreach (var asset in assets)
            {
                Import(asset);
            }
            foreach (var type in types.Where(type => typeof(AssetPostprocessor).IsAssignableFrom(type)))
            {
                type.GetMethod("OnPostprocessAllAssets", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    ?.Invoke(null, new object[] { assets, new string[0], new string[0], new string[0] });
            }
            break;
        case "switch":
            var previous = EditorUserBuildSettings.activeBuildTarget;
            var target = Enum.Parse<BuildTarget>(args[++i]);
            EditorUserBuildSettings.SwitchActiveBuildTarget(target == BuildTarget.iOS ? BuildTargetGroup.iOS
                : target == BuildTarget.Android ? BuildTargetGroup.Android : BuildTargetGroup.WSA, target);
            foreach (var callback in Callbacks<IActiveBuildTargetChanged>())
            {
                callback.OnActiveBuildTargetChanged(previous, target);
            }
            break;
        case "build":
            foreach (var callback in Callbacks<IPreprocessBuildWithReport>())
            {
                callback.OnPreprocessBuild(new BuildReport());
            }
            break;
        case "execute":
            var name = args[++i];
            var dot = name.LastIndexOf('.');
            types.Single(type => type.FullName == name.Substring(0, dot) || type.Name == name.Substring(0, dot))
                .GetMethod(name.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, null);
            while (i + 1 < args.Length && args[i + 1].StartsWith("-"))
            {
                i += 2;
            }
            break;
        default:
            Console.WriteLine("No step " + args[i]);
            break;
    }
}
RunUpdates(TimeSpan.FromSeconds(1));
Console.WriteLine("The editor closed.");

// Unity imports the asset, calling each AssetPostprocessor's preprocess callback for its kind with the asset's importer.
void Import(string assetPath)
{
    var isTexture = new[] { ".png", ".jpg", ".jpeg", ".tga", ".psd" }.Contains(Path.GetExtension(assetPath).ToLowerInvariant());
    AssetImporter importer = isTexture ? new TextureImporter { assetPath = assetPath } : new AssetImporter { assetPath = assetPath };
    foreach (var type in types.Where(type => typeof(AssetPostprocessor).IsAssignableFrom(type)))
    {
        var preprocess = type.GetMethod(isTexture ? "OnPreprocessTexture" : "OnPreprocessAsset", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (preprocess != null)
        {
            var postprocessor = (AssetPostprocessor)Activator.CreateInstance(type, true);
            postprocessor.assetPath = assetPath;
            postprocessor.assetImporter = importer;
            preprocess.Invoke(postprocessor, null);
        }
    }
    Console.WriteLine($"Imported {assetPath}");
}

T[] Callbacks<T>() where T : IOrderedCallback => types.Where(type => typeof(T).IsAssignableFrom(type) && !type.IsAbstract)
    .Select(type => (T)Activator.CreateInstance(type, true)).OrderBy(callback => callback.callbackOrder).ToArray();

bool IsStep(string arg) => new[] { "vuforia", "load", "inspect", "import", "switch", "build", "execute" }.Contains(arg);

// The editor calls its update handlers about every frame.
void RunUpdates(TimeSpan duration)
{
    var clock = Stopwatch.StartNew();
    while (clock.Elapsed < duration)
    {
        EditorApplication.update?.Invoke();
        Thread.Sleep(10);
    }
}
