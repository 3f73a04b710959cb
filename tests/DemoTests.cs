using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Photon.Pun.Demo.Hub;
using UnityEditor;
using UnityEditor.SceneManagement;
using Xunit;

// One class, since the stand-in's state is static.
public class DemoTests
{
    const string Hub = "Assets/[PUN_demos]/_demo-punhub/PUNDemoHub.unity";
    readonly StringWriter output = new StringWriter();

    public DemoTests()
    {
        // AssetDatabase.FindAssets searches "Assets" relative to the current directory, so each
        // test sees only the files it wrote itself.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Directory.CreateDirectory("Assets/Scenes");
        File.WriteAllText("Assets/Scenes/DemoHubLoaderOld.unity", "");
        EditorApplication.isPlayingOrWillChangePlaymode = false;
        UnityEngine.Application.isPlaying = false;
        EditorSceneManager.cancelSave = false;
        EditorBuildSettings.scenes = new EditorBuildSettingsScene[0];
        Console.SetOut(output);
    }

    [Fact]
    public void SetupDemoOpensHubAndListsScenesWithExactLoaderFirst()
    {
        // DemoHubLoader.cs and DemoHubLoaderOld.unity also contain the word DemoHubLoader. Even
        // so, scenes[0] must be the .unity file with exactly that name.
        File.WriteAllText("Assets/Scenes/DemoHubLoader.cs", "");
        File.WriteAllText("Assets/Scenes/DemoHubLoader.unity", "");
        PunStartup.SetupDemo();
        Assert.StartsWith("Opened scene " + Hub, output.ToString());
        EditorBuildSettingsScene[] scenes = EditorBuildSettings.scenes;
        Assert.Equal(10, scenes.Length);
        Assert.Equal("Assets/Scenes/DemoHubLoader.unity", scenes[0].path);
        Assert.Equal(Hub, scenes[1].path);
        Assert.EndsWith("Scene3_Online.unity", scenes[9].path);
    }

    [Fact]
    public void NothingHappensInPlayModeOrOnCancel()
    {
        // Each guard is tried alone: the play-mode flag for SetupDemo, then isPlaying and a
        // cancelled save prompt for LoadPunDemoHub. An empty output means no scene was opened and
        // no dialog was shown.
        EditorApplication.isPlayingOrWillChangePlaymode = true;
        PunStartup.SetupDemo();
        UnityEngine.Application.isPlaying = true;
        PunStartup.LoadPunDemoHub();
        Assert.Empty(EditorBuildSettings.scenes);
        UnityEngine.Application.isPlaying = false;
        EditorSceneManager.cancelSave = true;
        PunStartup.LoadPunDemoHub();
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void SetupDemoAsksForThePluginUntilATypeOfPhotonPunIsLoaded()
    {
        PunStartup.SetupDemo();
        // Without a DemoHubLoader.unity, the hub scene heads the list.
        Assert.Equal(Hub, EditorBuildSettings.scenes[0].path);
        Assert.Contains("Please Import", output.ToString());
        // This puts a Photon.Pun type into the AppDomain, which DemoPunPlayerMenu.isPunAvailable
        // looks for. A dynamic assembly cannot be unloaded, so it stays loaded for later tests.
        AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Plugin"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("Plugin").DefineType("Photon.Pun.PhotonNetwork").CreateType();
        PunStartup.SetupDemo();
        Assert.Contains("Press PLAY", output.ToString());
    }

    [Fact]
    public void BezierSplineInspectorDrawsTheDefaultInspector()
    {
        EditorMain.Main(new[] { "BezierSpline" });
        Assert.Contains("BezierSpline", output.ToString());
    }
}
