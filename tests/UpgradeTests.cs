/*
 * Tests the attribute-upgrade panel in the game scene: the four tabs and their selected sprites,
 * the level, bonus and cost texts of the shown panel, the button look when gold is short, and
 * buying levels. Tabs and PanelTexts read sprite names and Text components by hierarchy path, and
 * Panel is the path of the cloned panel under AttributeLevelBG.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    const string Panel = "GameSceneCanvas/AttributeLevelBG/ShowAttributImage(Clone)";

    [Fact]
    public void EachTabShowsItsAttributeLevelBonusAndCost()
    {
        OpenGameScene();
        Assert.Equal(new[] { "force_select", "speed_not", "elasticity_not", "offline_not" }, Tabs());
        Assert.Equal(new[] { "力量(1级)", "踢球力量增加10%", "62" }, PanelTexts());
        // Set before switching tabs so the offline tab shows level 2; its cost of 76 matches force
        // at level 2 in the buying test, while every level-1 tab costs 62.
        Game.OFFLineNum = 2;
        foreach (var (tab, texts) in new[] {
            ("SpeedBut", new[] { "速度(1级)", "踢球速度增加10%", "62" }),
            ("ElasticityBut", new[] { "弹力(1级)", "踢球弹力增加10%", "62" }),
            ("OffLineBut", new[] { "离线(2级)", "离线金币增加20%", "76" }) })
        {
            Click("GameSceneCanvas/AttributeLevelBG/" + tab);
            // Gives the panel time to refresh after the click before its texts are read.
            Engine.Run(0.1f);
            Assert.Equal(texts, PanelTexts());
            // After each click exactly one tab carries the _select sprite.
            Assert.Single(Tabs(), s => s.EndsWith("_select"));
        }
        Assert.Equal("offline_select", Tabs()[3]);
    }

    [Fact]
    public void TooLittleGoldShowsThePlaceholderAndTheVideoLook()
    {
        OpenGameScene();
        // With the starting gold the button shows lookVB and has no cost text, and clicking opens
        // TempCanvas while Force stays 1.
        Assert.Equal("lookVB", SpriteAt(Panel + "/UpLevelBut"));
        Assert.Null(Find(Panel + "/UpLevelBut/GoldUpLevelNumText"));
        Click(Panel + "/UpLevelBut");
        Assert.NotNull(Find("TempCanvas(Clone)"));
        Assert.Equal(1, Game.Force);
    }

    [Fact]
    public void BuyingSpendsTheCostAndRaisesTheLevel()
    {
        Start();
        Game.GoldNum = 140;
        Engine.Run(2);
        Assert.Equal("upLevelB", SpriteAt(Panel + "/UpLevelBut"));
        UpAttributeScript button = Find(Panel).GetComponent<UpAttributeScript>();
        // Asking twice returns 62 both times, so reading the cost does not change it.
        Assert.Equal(new[] { 62, 62 }, new[] { button.GetUpLevelGoldNum(1), button.GetUpLevelGoldNum(1) });
        Click(Panel + "/UpLevelBut");
        Engine.Run(0.1f);
        Assert.Equal(2, Game.Force);
        // 140 − 62 = 78 left after the first level; the second costs 76, leaving 2 at Force 3.
        Assert.Equal("78", TextAt("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Equal(new[] { "力量(2级)", "踢球力量增加20%", "76" }, PanelTexts());
        Click(Panel + "/UpLevelBut");
        Engine.Run(0.1f);
        Assert.Equal(new[] { 3, 2 }, new[] { Game.Force, Game.GoldNum });
    }

    static string[] Tabs() => new[] { "ForceBut", "SpeedBut", "ElasticityBut", "OffLineBut" }
        .Select(t => SpriteAt("GameSceneCanvas/AttributeLevelBG/" + t)).ToArray();
    static string[] PanelTexts() => new[] { "ShowLevelText", "Text", "UpLevelBut/GoldUpLevelNumText" }
        .Select(t => Find(Panel).transform.Find(t).GetComponent<UnityEngine.UI.Text>().text).ToArray();
}
