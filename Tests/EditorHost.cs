using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using UnityEditor;
using Vuforia.EditorClasses;

/// <summary>Does the Unity Editor's part for the editor tests, as EditorExample does: a project folder, the version
/// and licence stand-ins on free loopback ports, the console captured, editor updates run.</summary>
static class EditorHost
{
    /// <summary>
    /// A static field initializer runs before the static constructor, which reads this URL's port
    /// to start the version server.
    /// </summary>
    public static readonly string VersionUrl = $"http://127.0.0.1:{TestServers.FreePort()}/lookup";
    public static readonly VersionServer Versions;
    public static readonly LicenseServer Licences;

    static EditorHost()
    {
        Versions = new VersionServer(new Uri(VersionUrl).Port);
        // Hands the loopback URL to the version lookup as its override, along with the token
        // string.
        VersionLookupService.SetOverrideURL(VersionUrl, "Token test");
        var licencePort = TestServers.FreePort();
        Licences = new LicenseServer(licencePort);
        // Routes web requests through the licence server as a proxy; BypassOnLocal sends loopback
        // requests, such as those to the version server, direct.
        WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{licencePort}", BypassOnLocal: true);
    }

    /// <summary>A new Unity project folder, made the current one, with the given files under it.</summary>
    public static string Project(params string[] files)
    {
        // A fresh temporary folder on every call, so one test's files never show up in another's
        // project.
        var project = Directory.CreateTempSubdirectory("project").FullName;
        foreach (var file in files)
        {
            // Intermediate folders are created first; each file is written empty.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(project, file)));
            File.WriteAllText(Path.Combine(project, file), string.Empty);
        }
        // The current directory is process-wide, which is one reason tests don't run in parallel.
        Directory.SetCurrentDirectory(project);
        return project;
    }

    public static void SetVuforiaEnabled(bool enabled)
    {
        foreach (var group in VuforiaUtilities.GetVuforiaSupportedBuildTargetGroups())
        {
            PlayerSettings.SetPlatformVuforiaEnabled(group, enabled);
        }
    }

    /// <summary>What the action writes to the console, standard output and error.</summary>
    public static string Capture(Action action)
    {
        var log = new StringWriter();
        // Saved before redirecting so finally can restore them even if the action throws.
        var (output, error) = (Console.Out, Console.Error);
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return log.ToString();
    }

    /// <summary>Runs editor updates until the condition holds, for 10 s at most.</summary>
    public static void UpdateUntil(Func<bool> condition)
    {
        var clock = Stopwatch.StartNew();
        // The condition is checked before each update, so one that already holds runs none. After
        // 10 s the loop just stops; callers must assert the condition themselves.
        while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(10))
        {
            EditorApplication.update?.Invoke();
            Thread.Sleep(10);
        }
    }

    /// <summary>Runs the editor example in the current folder with the given steps, as start-editor.sh does.</summary>
    public static string RunEditorExample(string arguments)
    {
        var repo = AppContext.BaseDirectory;
        // Walks up from the test output folder to the one holding App.slnx.
        while (!File.Exists(Path.Combine(repo, "App.slnx")))
        {
            repo = Path.GetDirectoryName(repo);
        }
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(repo, "EditorExample/bin/Debug/net10.0/EditorExample.dll")}\" {arguments}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            Environment = { ["VUFORIA_VERSION_URL"] = VersionUrl },
        };
        using var process = Process.Start(start);
        // Standard output is read asynchronously while standard error is read here, so neither
        // pipe can fill and stall the child.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        return output.Result + error;
    }
}
