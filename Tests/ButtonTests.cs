/*
 * Presses the menu and AR scene buttons and checks the effect Unity would show: each test puts the
 * scene's script on a new GameObject, calls one button method, then reads the active scene name or
 * whether the quitting event fired.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Scenes, PlayerPrefs, settings and the console are global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ButtonTests
{
    [Fact]
    public void ScanLoadsTheARScene()
    {
        SceneManager.LoadScene("Menu");
        new GameObject().AddComponent<MenuScript>().Scan();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackTOMenuLoadsTheMenu()
    {
        SceneManager.LoadScene("SampleScene");
        new GameObject().AddComponent<ARScene>().BackTOMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExitQuitsTheApp()
    {
        var quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is a global event, so the handler is removed in finally and stays
        // attached only for this test, even when Exit throws.
        Application.quitting += onQuit;
        try
        {
            new GameObject().AddComponent<MenuScript>().Exit();
        }
        finally
        {
            Application.quitting -= onQuit;
        }
        Assert.True(quit);
    }
}
