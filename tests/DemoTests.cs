using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Photon.Pun.Demo.Hub;
using Photon.Pun.Demo.SlotRacer.Utils;
using UnityEditor;
using Xunit;

// One class, since the stand-in's state is static.
public class DemoTests
{
    const string Hub = "Assets/[PUN_demos]/_demo-punhub/PUNDemoHub.unity";
    readonly StringWriter output = new StringWriter();

    public DemoTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Directory.CreateDirectory("Assets/Scripts");
        File.WriteAllText("Assets/Scripts/DemoHubLoaderOld.cs", "");
        EditorApplication.isPlayingOrWillChangePlaymode = false;
        UnityEngine.Application.isPlaying = false;
        EditorBuildSettings.scenes = new EditorBuildSettingsScene[0];
        Console.SetOut(output);
    }

    [Fact]
    public void SetupDemoOpensHubAndListsScenesWithExactLoaderFirst()
    {
        File.WriteAllText("Assets/Scripts/DemoHubLoader.cs", "");
        PunStartup.SetupDemo();
        Assert.StartsWith("Opened scene " + Hub, output.ToString());
        EditorBuildSettingsScene[] scenes = EditorBuildSettings.scenes;
        Assert.Equal(10, scenes.Length);
        Assert.Equal("Assets/Scripts/DemoHubLoader.cs", scenes[0].path);
        Assert.Equal(Hub, scenes[1].path);
        Assert.EndsWith("Scene3_Online.unity", scenes[9].path);
    }

    [Fact]
    public void NothingHappensInPlayMode()
    {
        EditorApplication.isPlayingOrWillChangePlaymode = true;
        PunStartup.SetupDemo();
        UnityEngine.Application.isPlaying = true;
        PunStartup.LoadPunDemoHub();
        Assert.Empty(EditorBuildSettings.scenes);
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void FindAssetPathTakesNoLooseMatch()
    {
        Assert.Equal("", PunStartup.FindAssetPath("DemoHubLoader"));
    }

    [Fact]
    public void SetupDemoAsksForThePluginUntilATypeOfPhotonPunIsLoaded()
    {
        PunStartup.SetupDemo();
        Assert.Contains("Please Import", output.ToString());
        AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Plugin"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("Plugin").DefineType("Photon.Pun.PhotonNetwork").CreateType();
        PunStartup.SetupDemo();
        Assert.Contains("Press PLAY", output.ToString());
    }

    [Fact]
    public void BezierSplineInspectorDrawsTheDefaultInspector()
    {
        Assert.Equal(typeof(BezierSpline), typeof(BezierSplineInspector).GetCustomAttribute<CustomEditorAttribute>().inspectedType);
        Editor editor = new BezierSplineInspector();
        editor.target = new BezierSpline();
        editor.OnInspectorGUI();
        Assert.Contains("BezierSpline", output.ToString());
    }
}
