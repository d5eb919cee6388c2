/*
 * Drives the running game through the tab pages, task list, sign-in panel, lucky wheel and
 * red-packet screens, using the GameTest helpers to start the game, click UI paths, run the engine
 * clock and read back texts, sprites and private fields. The reward switch saved in PlayerPrefs
 * decides whether the Task and MyMessage tabs open real pages or only the TempCanvas placeholder.
 * Some tests seed saved data through MyToolsScript before Engine.Run loads the scene, so the scene
 * reads that data when it opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageTests : GameTest
{
    /// <summary>
    /// Ends in a slash, so a tab name appended to it forms the full path.
    /// </summary>
    const string Tabs = "GameSceneCanvas/GameButControllBGImage/";

    /// <summary>
    /// Reads the named child's text from every child of the content, in child order, so a test can
    /// compare the whole column at once. A missing content path throws instead of giving a shorter
    /// array.
    /// </summary>
    static string[] Column(string content, string child) => Enumerable.Range(0, Find(content).transform.childCount)
        .Select(i => Find(content).transform.GetChild(i).Find(child).GetComponent<Text>().text).ToArray();

    [Fact]
    public void WithTheSwitchOffTheTabsShowThePlaceholderOnly()
    {
        OpenGameScene();
        Click(Tabs + "Task");
        Click(Tabs + "MyMessage");
        Engine.Run(0.1f);
        // Two tab clicks with the switch off must leave exactly one placeholder root, not one per
        // click.
        Assert.Single(Engine.Roots, r => r.name == "TempCanvas(Clone)");
        Assert.Null(Find("TaskPageCanvas(Clone)"));
        Assert.Null(Find("MyMessagePageCanvas(Clone)"));
        // No page opened, so the football tab keeps its selected sprite.
        Assert.Equal("football_select", SpriteAt(Tabs + "FootBall"));
    }

    [Fact]
    public void WithTheSwitchOnTheTabsOpenOnePageAtATime()
    {
        OpenGameScene(rewardSwitch: true);
        Click(Tabs + "Task");
        Engine.Run(0.1f);
        Assert.NotNull(Find("TaskPageCanvas(Clone)"));
        Assert.Equal(new[] { "football_not", "task_select", "message_not" }, new[] { "FootBall", "Task", "MyMessage" }.Select(t => SpriteAt(Tabs + t)));
        // A repeated click on the open tab must not stack a second page, and opening it must close
        // the task page.
        Click(Tabs + "MyMessage");
        Click(Tabs + "MyMessage");
        Engine.Run(0.1f);
        Assert.Null(Find("TaskPageCanvas(Clone)"));
        Assert.Single(Engine.Roots, r => r.name == "MyMessagePageCanvas(Clone)");
        Click(Tabs + "FootBall");
        Engine.Run(0.1f);
        Assert.Null(Find("MyMessagePageCanvas(Clone)"));
        // Going back to the football tab closes the page and leaves no placeholder.
        Assert.Null(Find("TempCanvas(Clone)"));
        Assert.Equal("football_select", SpriteAt(Tabs + "FootBall"));
    }

    [Fact]
    public void TaskPageListsTheLineTasksThenTheDailyTasks()
    {
        OpenGameScene(rewardSwitch: true);
        Click(Tabs + "Task");
        Engine.Run(0.1f);
        const string content = "TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/Scroll View/Viewport/Content";
        // A fresh data folder gives four line tasks at zero progress.
        Assert.Equal(new[] { "通关第1关", "通关第3关", "通关第5关", "通关第10关" }, Column(content, "TaskIntroText"));
        Assert.Equal(new[] { "0/1", "0/3", "0/5", "0/10" }, Column(content, "TaskProgressNumText"));
        Assert.Equal(new[] { "100", "200", "300", "500" }, Column(content, "GetGoldButtonBGImage/ShowGoldImage/GlodNumText"));
        // GameObject.Find skips inactive objects, so this shows that the button for the list on
        // screen is hidden and the other one is shown.
        Assert.Null(Find("TaskPageCanvas(Clone)/TaskHomePage/TaskKindBG/LineTaskBut"));
        Click("TaskPageCanvas(Clone)/TaskHomePage/TaskKindBG/EveryDayTaskBut");
        Engine.Run(0.1f);
        Assert.Equal(new[] { "今日累计通过3关", "今日签到1次", "今日大转盘5次", "今日看视频2次" }, Column(content, "TaskIntroText"));
        Assert.Equal(new[] { "50", "30", "80", "60" }, Column(content, "GetGoldButtonBGImage/ShowGoldImage/GlodNumText"));
        Assert.Null(Find("TaskPageCanvas(Clone)/TaskHomePage/TaskKindBG/EveryDayTaskBut"));
        Assert.NotNull(Find("TaskPageCanvas(Clone)/TaskHomePage/TaskKindBG/LineTaskBut"));
    }

    [Fact]
    public void TasksSortByProgressWithFinishedOnesLastAndTheBadgeCountsProgressOne()
    {
        Start();
        // The tuples are typed (int, double), so 1.1f is widened to a double just above 1.1. The
        // expected order is 4 (1.0), 3 (0.5), 1 (0.2), then 2 (1.1): a progress of exactly 1 sorts
        // first, lower progress follows in descending order, and a value above 1 comes last.
        foreach (var (id, progress) in new[] { (1, 0.2), (2, 1.1f), (3, 0.5), (4, 1) })
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, id, TaskDataEnum.progress, progress);
        Assert.Equal(new[] { 4, 3, 1, 2 }, new ReadTaskData().ReadTaskID(TaskKingEnum.LinTask));
        // Daily tasks with no saved progress keep their id order.
        Assert.Equal(new[] { 1, 2, 3, 4 }, new ReadTaskData().ReadTaskID(TaskKingEnum.EveryDayTask));
        // The scene loads only after the data is seeded, so the badge reads the saved progress.
        Engine.Run(2);
        // Only task 4, at exactly 1, counts toward the badge; task 2 at 1.1 does not.
        Assert.Equal("1", TextAt(Tabs + "Task/AccomplishImage/ShowAccNumText"));
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, 4, TaskDataEnum.progress, 0);
        // Called directly to refresh the badge without reloading the scene. With no task at
        // exactly 1, the badge object goes inactive, so Find returns null.
        Game.TaskShowNumAndNew();
        Assert.Null(Find(Tabs + "Task/AccomplishImage"));
    }

    [Fact]
    public void SignInPanelShowsSevenDaysWithAwardsAndClaimedMarks()
    {
        Start();
        // After this seeding, only the third tile's claimed mark is expected to be hidden.
        MyToolsScript.Instance.JsonController.SaveSingInDataToJson(3, 0);
        PlayerPrefs.SetInt("SwitchRedPackge", 1);
        Engine.Run(2);
        Click(Tabs + "MyMessage");
        Engine.Run(0.1f);
        Transform panel = Find("MyMessagePageCanvas(Clone)/SingInBGImage").transform;
        // Keeps only active tiles and orders them by ID, since the panel's child order is not
        // relied on.
        Transform[] tiles = Enumerable.Range(0, panel.childCount).Select(panel.GetChild).Where(t => t.gameObject.activeSelf)
            .OrderBy(t => t.GetComponent<SIngIDSetScript>().ID).ToArray();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, tiles.Select(t => t.GetComponent<SIngIDSetScript>().ID));
        Assert.Equal(new[] { "第一天", "第二天", "第三天", "第四天", "第五天", "第六天", "第七天" }, tiles.Select(t => t.Find("DayText").GetComponent<Text>().text));
        Assert.Equal(new[] { "100", "100", "200", "200", "200", "300", "500" }, tiles.Select(t => t.Find("AwardText").GetComponent<Text>().text));
        Assert.Equal(new[] { true, true, false, true, true, true, true }, tiles.Select(t => t.Find("RedBackground/AccomplishSinginImage").gameObject.activeSelf));
        Assert.Equal("SingInSeven", tiles[6].name);
        // The fifth tile sits 182 to the right of and 170 below (76, -76), at (258, -246).
        Assert.Equal(new Vector3(76 + 182, -76 - 170, 0), ((RectTransform)tiles[4]).anchoredPosition);
    }

    [Fact]
    public void LuckyWheelSpendsADrawSpinsToThePrizeAndCloses()
    {
        OpenGameScene(rewardSwitch: true);
        OpenWheel();
        const string wheel = "LuckTurntableCanvas(Clone)";
        // A fresh save starts with ten draws.
        Assert.Equal("剩余次数:10", TextAt(wheel + "/TruntableNumText"));
        Click(wheel + "/StarBagTruntableButton");
        Engine.Run(1);
        // This click comes one second into the spin and must not spend a second draw, so the count
        // stays at 9.
        Click(wheel + "/StarBagTruntableButton");
        Assert.Equal("剩余次数:9", TextAt(wheel + "/TruntableNumText"));
        var script = Find(wheel).GetComponent<LuckyTruntableControllerScript>();
        Engine.Run(30);
        Assert.False((bool)Field(script, "whetherCurrentRun"));
        int prize = (int)Field(script, "_prize");
        float stop = Find(wheel + "/Pointer").transform.rotation.eulerAngles.z;
        // The pointer stops exactly on endAngle, truncated to whole degrees.
        Assert.Equal((int)(float)Field(script, "endAngle"), stop);
        // Adding 22 centres each 45-degree sector on 45 × prize, and 720 keeps the sum positive.
        // For prize 2 and stop 100: (100 − 90 + 742) % 360 = 32, which is inside 0 to 44.
        Assert.InRange((stop - 45 * prize + 720 + 22) % 360, 0, 44);
        Engine.Run(1);
        // The wheel does not move after it stops.
        Assert.Equal(stop, Find(wheel + "/Pointer").transform.rotation.eulerAngles.z);

        Click(wheel + "/CloseButton");
        Engine.Run(0.1f);
        Assert.Null(Find(wheel));
        // Restarting in the same data folder must read back the draw count spent above.
        OpenGameScene(rewardSwitch: true);
        Assert.Equal(9, PlayerPrefs.GetInt("LuckyDrow"));
        PlayerPrefs.SetInt("LuckyDrow", 0);
        OpenWheel();
        // With no draws left, a click shows zero and does not start a spin.
        Click(wheel + "/StarBagTruntableButton");
        Assert.Equal("剩余次数:0", TextAt(wheel + "/TruntableNumText"));
        Assert.False((bool)Field(Find(wheel).GetComponent<LuckyTruntableControllerScript>(), "whetherCurrentRun"));

        void OpenWheel()
        {
            Click(Tabs + "MyMessage");
            Engine.Run(0.1f);
            Click("MyMessagePageCanvas(Clone)/LuckTurntableBut");
            Engine.Run(0.1f);
        }
    }

    [Fact]
    public void ProbabilityZeroNeverPassesAndHundredAlwaysDoes()
    {
        // Calls MyToolsScript.Instance without Start and checks 1000 draws at each extreme.
        Assert.DoesNotContain(Enumerable.Range(0, 1000), _ => MyToolsScript.Instance.Probability(0));
        Assert.All(Enumerable.Range(0, 1000), _ => Assert.True(MyToolsScript.Instance.Probability(100)));
    }

    [Fact]
    public void WithTheSwitchOnTheScreensShowTheRedPacketsAndTheRewardScreenGoesOn()
    {
        OpenGameScene(rewardSwitch: true);
        // A fresh game starts four levels short of the red packet.
        Assert.Equal("还差4关获得红包", TextAt("GameSceneCanvas/LevelText/RedPackgeLevelText"));
        Assert.Equal("0", TextAt("GameSceneCanvas/Up/RedPackgeBGImage/Text"));
        Assert.NotNull(Find("GameSceneCanvas/Up/GetMoneyBut"));
        // At 100 the round is lost, since level 1 needs 180.
        LandAt(100);
        Assert.Equal("还差5关获得红包", TextAt("ClearingLoseCanvas(Clone)/LevelText"));
        Click("ClearingLoseCanvas(Clone)/NextButton");
        Engine.Run(0.1f);
        LandAt(200);
        Assert.Equal("还差4关获得红包", TextAt("ClearingWinCanvas(Clone)/LevelText"));
        // After the win, the progress bar must read 0.2 to three decimals.
        Assert.Equal(0.2f, Find("ClearingWinCanvas(Clone)/ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount, 3);
        Click("ClearingWinCanvas(Clone)/NextButton");
        Engine.Run(0.1f);
        // Only the lost round's 60 coins (100 × 0.6) are counted so far. The win's 120 (200 × 0.6)
        // arrives only when the red-packet screen closes, bringing the total to 180.
        Assert.Equal(60, Game.GoldNum);
        Click("ClearingWinRedPackageCanvas(Clone)/NextButton");
        Engine.Run(0.1f);
        Assert.Null(Find("ClearingWinRedPackageCanvas(Clone)"));
        Assert.Equal(180, Game.GoldNum);
        Assert.Equal("180", TextAt("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Equal("还差3关获得红包", TextAt("GameSceneCanvas/LevelText/RedPackgeLevelText"));
    }
}
