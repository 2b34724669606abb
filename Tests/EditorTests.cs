/*
 * Exercises the Vuforia editor extension: inspectors drawn as console text, import and build
 * callbacks, the version look-up and the command-line builders. Each test gets a fresh project
 * folder from the constructor. Tests call the editor classes directly and capture the console, or
 * run EditorExample as a separate process when they need its steps or its command line. Tests that
 * enable Vuforia switch it off again before asserting.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEditor;
using UnityEditor.Build.Reporting;
using UnityEngine;
using Vuforia;
using Vuforia.EditorClasses;
using Xunit;

public class EditorTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each one starts in a new current folder
    /// holding the two scene files that the builder tests expect.
    /// </summary>
    public EditorTests()
    {
        EditorHost.Project("Assets/Scenes/Menu.unity", "Assets/Scenes/SampleScene.unity");
    }

    [Fact]
    public void AnInspectorDrawsTheFieldsOfItsComponent()
    {
        var component = new GameObject().AddComponent<MidAirPositionerBehaviour>();
        // The inspector's controls come out as console lines such as "PropertyField Mid Air
        // Indicator: None", so capturing the console is how the test reads what was drawn.
        var screen = EditorHost.Capture(() => Editor.CreateEditor(component).OnInspectorGUI());
        Assert.Contains("PropertyField Mid Air Indicator: None", screen);
        Assert.Contains("PropertyField Distance To Camera: 0", screen);
        Assert.Contains("Foldout Advanced: closed", screen);
    }

    [Fact]
    public void TheInspectorShowsTheNewVersionOnceTheLookupHasAnswered()
    {
        // The inspect step runs a second of editor updates before OnInspectorGUI, which gives the
        // version look-up time to reach the test version server named in VUFORIA_VERSION_URL and
        // answer.
        var screen = EditorHost.RunEditorExample("inspect AnchorBehaviour");
        Assert.Contains("Button Download new Vuforia Engine version: 10.4.4", screen);
    }

    [Fact]
    public void TheModelTargetInspectorOffersTheDefaultDatabaseWhenTheProjectHasNone()
    {
        // The constructor's project holds only scene files, so there is no database under Assets
        // and the inspector offers the default target.
        var screen = EditorHost.RunEditorExample("inspect ModelTargetBehaviour");
        Assert.Contains("Button Import Default Target", screen);
    }

    [Fact]
    public void EnteringPlayModeRemovesTheAnchorStagesReferenceObjects()
    {
        var stage = new GameObject("Stage").AddComponent<AnchorStageBehaviour>();
        Application.isPlaying = true; // so the editor's Awake makes no references from Vuforia's prefabs, which aren't here
        var editor = Editor.CreateEditor(stage);
        Application.isPlaying = false;
        var reference = new GameObject("MidAirReference");
        // The reference is set through the serialized property, as the stage would hold one saved
        // with the scene.
        editor.serializedObject.FindProperty("mMidAirReference").objectReferenceValue = reference;
        // With a play-mode change pending, drawing the inspector should destroy the referenced
        // object; Unity's == reports a destroyed object as null even though the C# reference
        // remains.
        EditorApplication.isPlayingOrWillChangePlaymode = true;
        EditorHost.Capture(editor.OnInspectorGUI);
        EditorApplication.isPlayingOrWillChangePlaymode = false;
        Assert.True(reference == null);
    }

    [Fact]
    public void TheEditorConfigurationSkipsAnAssemblyPartThatIsNoTargetOfTheDatabase()
    {
        // Project() with no files makes another empty folder and makes it current, so the
        // configuration file sits alone there.
        var configuration = Path.Combine(EditorHost.Project(), "configuration.xml");
        // The assembly "Kit" lists "Wheel", which is not among the targets, before "Car", which
        // is; the reader must skip Wheel and still give Car the assembly id "Kit".
        File.WriteAllText(configuration, "<QCARConfig><ModelTarget name=\"Car\" targetId=\"1\" bbox=\"0 0 0 1 1 1\"/>"
            + "<Assembly assemblyId=\"Kit\"><Part name=\"Wheel\"/><Part name=\"Car\"/></Assembly></QCARConfig>");
        var targets = new[] { new ConfigData.ModelTargetData { name = "Car" } };
        ModelEditorConfigurationReader.Read(configuration, targets);
        Assert.Equal("Kit", targets[0].assemblyId);
    }

    [Fact]
    public void ThePreviewOfAModelTargetWithoutAssemblyIsLookedUp()
    {
        var target = new GameObject().AddComponent<ModelTargetBehaviour>();
        target.DataSetPath = "Vuforia/Astronaut.xml";
        // Record.Exception returns null when the call throws nothing, so the test passes as long
        // as the preview look-up for a target with no assembly id completes.
        Assert.Null(Record.Exception(() => ModelTargetEditor.UpdatePreviewImage(new SerializedModelTarget(new SerializedObject(target)),
            new ConfigData.ModelTargetData { name = "Astronaut", previewImage = "Astronaut.jpg" })));
    }

    [Fact]
    public void AFailedLookupAnswersNoVersion()
    {
        var scheduler = new WorkerToMainScheduler();
        // Nothing listens on a port that FreePort just handed out, so the request to it fails.
        var deadPort = TestServers.FreePort();
        var service = new VersionLookupService(new HttpCommunication<LookupResponseDTO>($"http://127.0.0.1:{deadPort}/", "Token test"),
            new HttpWebRequestFactory(new MachineIdProvider()), scheduler);
        var answered = false;
        VersionLookupData answer = null;
        service.LookupVersion(data => (answered, answer) = (true, data));
        // UpdateUntil runs editor updates until the callback has set answered, giving up after 10
        // s, in which case the asserts report the missing answer.
        EditorHost.UpdateUntil(() => answered);
        // The scheduler is disposed before asserting so it does not outlive the test.
        scheduler.Dispose();
        Assert.True(answered);
        Assert.Null(answer);
    }

    /// <summary>
    /// The first two paths lie under Vuforia's editor folders and become Texture2D; the third does
    /// not, and its shape is expected to keep the enum's default.
    /// </summary>
    [Theory]
    [InlineData("Assets/Editor/Vuforia/ImageTargetTextures/Astronaut/target.jpg", TextureImporterShape.Texture2D)]
    [InlineData("Assets/Editor/Vuforia/EditorResources/logo.png", TextureImporterShape.Texture2D)]
    [InlineData("Assets/Textures/logo.png", default(TextureImporterShape))]
    public void OnlyTexturesUnderVuforiasPathsAreImportedAs2D(string path, TextureImporterShape shape)
    {
        var importer = new TextureImporter { assetPath = path };
        var observer = new AssetImportObserver { assetPath = path, assetImporter = importer };
        // OnPreprocessTexture is a non-public instance method, so it is called by reflection after
        // setting assetPath and assetImporter as Unity would before an import.
        EditorHost.Capture(() => typeof(AssetImportObserver).GetMethod("OnPreprocessTexture", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(observer, null));
        Assert.Equal(shape, importer.textureShape);
    }

    /// <summary>The callback Unity makes after an import, on an AssetPostprocessor.</summary>
    private static void PostprocessAllAssets(Type postprocessor) =>
        postprocessor.GetMethod("OnPostprocessAllAssets", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
            .Invoke(null, new object[] { new string[0], new string[0], new string[0], new string[0] });

    [Fact]
    public void AnImportReadsTheDatabases()
    {
        // A second Project call replaces the current folder with one holding an empty
        // Astronaut.xml; after the postprocess the database is known as "Astronaut".
        EditorHost.Project("Assets/StreamingAssets/Vuforia/Astronaut.xml");
        EditorHost.Capture(() => PostprocessAllAssets(typeof(AssetPostProcessTaskRunner)));
        Assert.True(ConfigDataManager.Instance.ConfigDataExists("Astronaut"));
    }

    /// <summary>
    /// Public and static so it can back a GameObjectCreationCallback; its name is what the test
    /// then looks for in the log and the scene.
    /// </summary>
    public static GameObject CreateAfterImport() => new GameObject("Created after import");

    [Fact]
    public void AStoredCreationCallbackRunsAfterTheNextImport()
    {
        // The callback is only stored here; it runs when the next postprocess after an import is
        // made, which logs "Created " followed by the object's name.
        PostImportGameObjectCreator.SetCallback(new GameObjectCreationCallback(CreateAfterImport));
        var log = EditorHost.Capture(() => PostprocessAllAssets(typeof(PostImportGameObjectCreator)));
        Assert.Contains("Created Created after import", log);
        Assert.NotNull(GameObject.Find("Created after import"));
    }

    [Fact]
    public void ThePreBuildCallbackUpdatesTheVersionAndStopsAtTheEula()
    {
        // The pre-build callback acts only with Vuforia enabled; it is disabled again so the tests
        // that follow start with it off.
        EditorHost.SetVuforiaEnabled(true);
        var log = EditorHost.Capture(() => new BuildObserver().OnPreprocessBuild(new BuildReport()));
        EditorHost.SetVuforiaEnabled(false);
        Assert.Equal("9.8.5", VuforiaConfigurationEditor.LoadConfigurationObject().Vuforia.VuforiaVersion);
        Assert.Contains("Vuforia Engine will not initialize", log);
    }

    [Fact]
    public void TheEulaGateStopsThePlatformChangeCheck()
    {
        // The active target is set to iOS first so it matches the new target passed to the
        // callback; an empty log means the check stopped at the agreement gate without writing
        // anything.
        EditorUserBuildSettings.SwitchActiveBuildTarget(BuildTargetGroup.iOS, BuildTarget.iOS);
        var log = EditorHost.Capture(() => new PlatformChangeObserver().OnActiveBuildTargetChanged(BuildTarget.Android, BuildTarget.iOS));
        Assert.Equal(string.Empty, log);
    }

    [Fact]
    public void TheEditorStartShowsTheEulaAndTheLicenceUpdateEndsRefused()
    {
        EditorHost.SetVuforiaEnabled(true);
        var log = EditorHost.Capture(() =>
        {
            // These static constructors and one editor update are what EditorExample's load step
            // runs for [InitializeOnLoad] types at editor start.
            RuntimeHelpers.RunClassConstructor(typeof(UfoInitializer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InitializeOnLoadVuforiaTaskRunner).TypeHandle);
            EditorApplication.update?.Invoke();
        });
        // Licence update requests go through the proxy that EditorHost points at the licence
        // server; updates run until it has refused two of them, or 10 s pass.
        EditorHost.UpdateUntil(() => EditorHost.Licences.Refused >= 2);
        EditorHost.SetVuforiaEnabled(false);
        Assert.Contains("Vuforia Developer Agreement shown", log);
        Assert.Equal(2, EditorHost.Licences.Refused);
        // After both refusals no installation key has been stored.
        Assert.Equal(string.Empty, new InstallationKeyStore().GetKey());
    }

    [Fact]
    public void SwitchingVuforiaOffOffersToRemoveItsAssetsAndKeepsThem()
    {
        // A Vuforia asset in the project gives the disable handler something to offer to remove.
        var project = EditorHost.Project("Assets/Vuforia/Prefabs/ARCamera.prefab");
        var log = EditorHost.Capture(() => new VuforiaEnabledEventHandler().OnVuforiaEnabledValueChanged(false));
        Assert.Contains("Dialog \"Disabling Vuforia Engine\"", log);
        // The dialog is shown, yet the prefab is still on disk afterwards.
        Assert.True(File.Exists(Path.Combine(project, "Assets/Vuforia/Prefabs/ARCamera.prefab")));
    }

    [Theory]
    [InlineData(typeof(AndroidBuilder), "Android")]
    [InlineData(typeof(UwpBuilder), "WSAPlayer")]
    [InlineData(typeof(IOSBuilder), "iOS")]
    public void EachBuilderBuildsTheProjectsScenesForItsTarget(Type builder, string target)
    {
        // Builders are created with nonPublic true, and Build is passed to Capture as a method
        // group.
        var log = EditorHost.Capture(((APlayerBuilder)Activator.CreateInstance(builder, true)).Build);
        Assert.Contains($"Switched the build target to {target}", log);
        // The scenes are the two the constructor created, in that order, and "." is the output
        // path when the command line gives none.
        Assert.Contains($"Build player for {target} to ., scenes: Assets/Scenes/Menu.unity, Assets/Scenes/SampleScene.unity", log);
    }

    /// <summary>
    /// A bare "-outputPath" with no value falls back to "." just as its absence does.
    /// </summary>
    [Theory]
    [InlineData("-outputPath out/ios", "out/ios")]
    [InlineData("", ".")]
    [InlineData("-outputPath", ".")]
    public void TheCommandLineGivesTheOutputPathOrItsDefault(string parameters, string outputPath)
    {
        // BuildIOS runs through EditorExample's execute step, so the flags are on that process's
        // command line; the step then skips each flag and the value after it.
        var output = EditorHost.RunEditorExample("execute BuildCaller.BuildIOS " + parameters);
        Assert.Contains($"Build player for iOS to {outputPath}, scenes: Assets/Scenes/Menu.unity, Assets/Scenes/SampleScene.unity", output);
    }
}
