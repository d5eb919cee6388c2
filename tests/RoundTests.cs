/*
 * Plays whole rounds: it sets the pointer angle, taps to kick, lets the engine run the flight and
 * landing, then checks the ball, camera, level, coins, aim score and target distance. The last two
 * are read from private fields of PointerMoveScript and BallMoveScript. LandAt settles a round at
 * a chosen distance without waiting for a flight.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void AKickLaunchesTheBallWithTheTrailTheCameraFollowsAndTilts()
    {
        OpenGameScene();
        float swing = Find("DirectionBoard/Pointer").transform.rotation.eulerAngles.y;
        Engine.Run(0.1f);
        // Before any kick, the pointer must swing by itself.
        Assert.NotEqual(swing, Find("DirectionBoard/Pointer").transform.rotation.eulerAngles.y);

        Kick(0);
        Assert.Null(Find("GameSceneCanvas/AttributeLevelBG"));
        Assert.Equal("PlayFootBall", Find("Player").GetComponent<Animator>().playing);
        Assert.Null(Find("Ball/EffectTuoWei(Clone)"));
        Engine.Run(1.5f);
        // The trail appears only once the ball is in flight, and the pointer's swing script is
        // removed by then.
        Assert.NotNull(Find("Ball/EffectTuoWei(Clone)"));
        Assert.Null(Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>());
        Assert.True(Find("Ball").transform.position.z > 0);
        // During flight the camera keeps a fixed offset of (0, 6, −12) from the ball.
        Assert.Equal(new Vector3(0, 6, -12), Find("Main Camera").transform.position - Find("Ball").transform.position);
        Assert.InRange(Find("Main Camera").transform.rotation.eulerAngles.x, 45, 47);

        Engine.Run(60);
        Assert.Null(Find("Ball/EffectTuoWei(Clone)"));
        Assert.Null(Find("Ball").GetComponent<BallMoveScript>());
        // Once the ball has landed, the trail and move script are gone and the camera tilts back
        // to 15 degrees.
        Assert.Equal(15, Find("Main Camera").transform.rotation.eulerAngles.x, 0);
    }

    [Fact]
    public void FlightDisplayFollowsTheBall()
    {
        Start();
        // Set before the scene loads, so level 3 opens with its 240 target.
        Game.LevelNum = 3;
        Engine.Run(2);
        Assert.Equal("第3关", TextAt("GameSceneCanvas/LevelText"));
        Assert.Equal("240", TextAt("GameSceneCanvas/FlyDistanceBG/EndLevelNumText"));
        Kick(0);
        Engine.Run(10);
        float z = Find("Ball").transform.position.z;
        Assert.Equal(((int)z).ToString(), TextAt("GameSceneCanvas/FlyDistanceBG/Progress/Handle/Distance/Text"));
        // The shown distance is the ball's z truncated, and the bar fill is z over the 240 target.
        Assert.Equal(z / 240, Find("GameSceneCanvas/FlyDistanceBG/Progress").GetComponent<UnityEngine.UI.Image>().fillAmount, 2);
    }

    [Fact]
    public void AWinRaisesTheLevelAndNextAddsTheCoinsInANewRound()
    {
        OpenGameScene();
        Kick(0);
        Engine.Run(60);
        Assert.Equal(2, Game.LevelNum);
        // Coins are 60 percent of the flight distance, truncated.
        int coins = (int)(Game.FlyDistance * 0.6f);
        Assert.Equal(coins.ToString(), TextAt("ClearingWinCanvas(Clone)/ShowText/NumberText"));
        Click("ClearingWinCanvas(Clone)/DoubleAwardGetBut");
        // The double-award button shows the placeholder for about a second.
        Assert.NotNull(Find("TempCanvas(Clone)"));
        Engine.Run(1.1f);
        Assert.Null(Find("TempCanvas(Clone)"));
        Click("ClearingWinCanvas(Clone)/NextButton");
        Engine.Run(0.1f);
        Assert.Null(Find("ClearingWinCanvas(Clone)"));
        Assert.Equal(coins.ToString(), TextAt("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Equal("第2关", TextAt("GameSceneCanvas/LevelText"));
    }

    [Fact]
    public void TheWinNeedsTheLevelsDistanceAndCoinsAreSixtyPercent()
    {
        OpenGameScene();
        // Just short of 180, the round is lost: 179.9 × 0.6 = 107.94, shown as 107 and added on
        // Next. At 180 the round is won with 108.
        LandAt(179.9f);
        Assert.Equal("107", TextAt("ClearingLoseCanvas(Clone)/ShowText/NumberText"));
        Assert.Equal(1, Game.LevelNum);
        Click("ClearingLoseCanvas(Clone)/NextButton");
        Engine.Run(0.1f);
        Assert.Equal(107, Game.GoldNum);
        LandAt(180);
        Assert.Equal("108", TextAt("ClearingWinCanvas(Clone)/ShowText/NumberText"));
        Assert.Equal(2, Game.LevelNum);
    }

    /// <summary>
    /// The score bands run 0 below 3, 1 up to 13.7, 2 up to 19.1, 3 up to 24.5, 4 up to 30 and 5
    /// above it. Each case is played again with the negative angle to show that both sides score
    /// the same.
    /// </summary>
    [Theory]
    [InlineData(2.9f, 0), InlineData(3, 1), InlineData(13.7f, 1), InlineData(13.8f, 2), InlineData(19.1f, 2),
     InlineData(19.2f, 3), InlineData(24.5f, 3), InlineData(24.6f, 4), InlineData(30, 4), InlineData(30.1f, 5)]
    public void TheAimScoreRisesWithTheAngleOnBothSides(float angle, int score)
    {
        OpenGameScene();
        Kick(angle);
        Assert.Equal(score, Field(Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>(), "angleTargetNum"));
        OpenGameScene();
        Kick(-angle);
        Assert.Equal(score, Field(Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>(), "angleTargetNum"));
    }

    [Fact]
    public void TheAimScoreReadsTheAngleAlikeWhereTheDecimalSeparatorIsAComma()
    {
        OpenGameScene();
        // The culture is switched after the scene opens, so only the angle reading during the kick
        // runs with a comma separator. 13.8 must still give a score of 2.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        Kick(13.8f);
        Assert.Equal(2, Field(Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>(), "angleTargetNum"));
    }

    [Fact]
    public void TargetDistanceGrowsWithTheLevelsAndShrinksWithTheScore()
    {
        Start();
        // These stats are set before Engine.Run loads the scene.
        Game.Force = 2;
        Game.Speed = 3;
        Game.Elastic = 2;
        Engine.Run(2);
        Kick(0);
        Engine.Run(1);
        // 50 + 10 force + 60 speed + 6 x 1.2 elasticity
        Assert.Equal(127, Field(Find("Ball").GetComponent<BallMoveScript>(), "_targetDistance"));
        OpenGameScene();
        // An angle of 30.1 gives score 5: (int)(120 + 6 × (1.2 − 3.01)) = (int)109.14 = 109, and
        // halving gives 54.5, truncated to 54.
        Kick(30.1f);
        Engine.Run(1);
        // 50 + 10 + 60 + 6 x (1.2 - 3.01), at half for score 5
        Assert.Equal((int)((int)(120 + 6 * (1.2f - 30.1f * 0.1f)) * 0.5f), Field(Find("Ball").GetComponent<BallMoveScript>(), "_targetDistance"));
    }
}
