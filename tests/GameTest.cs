using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the example in a data folder of its own, as a fresh process would.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "kick-test-" + Guid.NewGuid().ToString("N"));

    protected void Start(string timeUrl = null)
    {
        typeof(MyToolsScript).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StaticData.Ins = null;
        GameControllerScript.Instance = null;
        Host.Start(Data, timeUrl);
    }

    /// <summary>Starts and waits through the loading screen.</summary>
    protected void OpenGameScene(bool rewardSwitch = false)
    {
        Start();
        if (rewardSwitch)
            PlayerPrefs.SetInt("SwitchRedPackge", 1);
        Engine.Run(2);
        Assert.NotNull(GameObject.Find("GameSceneCanvas"));
    }

    protected static GameControllerScript Game => GameControllerScript.Instance;
    protected static GameObject Find(string path) => GameObject.Find(path);
    protected static string TextAt(string path) => Find(path).GetComponent<Text>().text;
    protected static string SpriteAt(string path) => Find(path).GetComponent<Image>().sprite.name;
    protected static void Click(string path) => Assert.True(Host.Click(path), "nothing to click at " + path);
    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

    /// <summary>Taps the play area when the pointer stands at this angle.</summary>
    protected static void Kick(float angle)
    {
        Find("DirectionBoard/Pointer").transform.rotation = Quaternion.Euler(0, angle, 0);
        Click("GameSceneCanvas/PlayGameUI");
    }

    /// <summary>Lays the ball at rest at this distance after a kick, as a landing would.</summary>
    protected static void LandAt(float z)
    {
        Find("Ball").transform.position = new Vector3(0, 0, z);
        Game.FootBallMove = true;
        Engine.Run(0.5f);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(Data))
            Directory.Delete(Data, true);
    }
}
