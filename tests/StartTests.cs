/*
 * Drives the game's start-up through the GameTest helpers and then reads the save file from disk
 * with LitJson to check what start-up and later changes persisted. The tests cover the first-start
 * defaults, a restart that leaves an existing save alone, the loading screen giving way to the
 * game scene, and an upgrade that survives a restart.
 */
using System.Linq;
using System.IO;
using LitJson;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    /// <summary>
    /// Re-reads the file on every access, so each use sees what is on disk at that moment.
    /// </summary>
    string SaveText => File.ReadAllText(Path.Combine(Data, "JsonData.Json"));

    [Fact]
    public void FirstStartWritesTheSaveAndReadsTheTablesALaterStartKeepsIt()
    {
        Start();
        Assert.Equal(new[] { 1, 3, 5, 10 }, new[] { 1, 2, 3, 4 }.Select(id => StaticData.Ins.LinetaskdateDataAutoDate[id].level));
        Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { 1, 2, 3, 4 }.Select(id => StaticData.Ins.DailytaskDataAutoData[id].tasktype));
        Assert.Equal(300, StaticData.Ins.LinetaskdateDataAutoDate[3].glod);
        SaveJsonScripts save = JsonMapper.ToObject<SaveJsonScripts>(SaveText);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 0, 0 }, new[] { save.ForceLevel, save.SpeedLevel, save.ElasticityLevel, save.OFFLine, save.Level, save.GoldNum, save.RedPackge });
        Assert.Equal(4, save.lineArr.Length);
        Assert.Equal(4, save.evelyDayArr.Length);
        Assert.Equal(7, save.singInDataArr.Length);

        // before is captured after this change, so the equality shows the second Start keeps the
        // existing save instead of restoring the first-start defaults such as GoldNum 0.
        Game.GoldNum = 500;
        string before = SaveText;
        Start();
        Assert.Equal(before, SaveText);
    }

    [Fact]
    public void LoadingBarFillsThenGameSceneOpensWithTheSavedGold()
    {
        Start();
        Game.GoldNum = 42;
        Engine.Run(1);
        Transform bar = Find("LoadGameCanvas(Clone)/LoadBall").transform;
        // Integer arithmetic gives 295 as the bar's x after the first second.
        Assert.Equal(500 * 59 / 100, bar.localPosition.x);
        Assert.Null(Find("GameSceneCanvas"));
        // One more second ends loading; the gold text shows 42, the value set before the scene
        // opened.
        Engine.Run(1);
        Assert.Null(Find("LoadGameCanvas(Clone)"));
        Assert.Equal("42", TextAt("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.NotNull(Find("GameController").GetComponent<GameControllerScript>());
    }

    [Fact]
    public void ProgressLastsARestartAndALaterChange()
    {
        Start();
        Game.GoldNum = 200;
        Engine.Run(2);
        Click("GameSceneCanvas/AttributeLevelBG/ShowAttributImage(Clone)/UpLevelBut");
        Start();
        Game.GoldNum = 100;
        SaveJsonScripts save = JsonMapper.ToObject<SaveJsonScripts>(SaveText);
        // ForceLevel 2 comes from the upgrade bought before the restart, and GoldNum 100 from the
        // change made after it, so both survive.
        Assert.Equal(new[] { 2, 1, 1, 1, 100 }, new[] { save.ForceLevel, save.SpeedLevel, save.Level, save.OFFLine, save.GoldNum });
        Assert.Equal(4, save.lineArr.Length);
        Assert.Equal(7, save.singInDataArr.Length);
    }
}
