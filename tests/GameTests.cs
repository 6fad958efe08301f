using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
    static HeroState Hero => GameManager._instance.GetHeroState();
    /// <summary>
    /// Picks the "[ad] ..." lines from the captured console, trims the '\r' that Split('\n') can
    /// leave, and joins them with commas; with no ad line the result is an empty string.
    /// </summary>
    static string Ads() => string.Join(",", Play.Out.ToString().Split('\n').Where(l => l.StartsWith("[ad]")).Select(l => l.Trim()));

    [Fact]
    public void HoldGrowsTheStickReleaseLaysItAndTheHeroRuns() {
        Play.Open("Game");
        Play.Run("hold 0.5");
        // The stick grows 7 a second, so a 0.5 s hold gives 0.5 × 7 = 3.5.
        Assert.Equal(3.5f, Play.At("BaCube").localScale.y, 3);
        Play.Run("wait 0.3");
        Assert.Equal(270, Play.At("RotateCube").eulerAngles.z);
        Assert.Equal(HeroState.run, Hero);
        Assert.True(Play.At("Hero").position.x > -3.4f);
    }

    [Fact]
    public void StickOnTheNextPlatformScoresAndTheGameMovesOn() {
        Play.Open("Game");
        GameObject first = GameObject.Find("CubeThis"), next = GameObject.Find("CubeNext");
        Play.Run(Play.HoldTo(Play.LeftEdge("CubeNext") + 0.1f), "wait 3");
        Assert.Equal("1", Play.Text("Score"));
        Assert.Equal(2, GameManager._instance.currentLevel);
        Assert.Equal(HeroState.stand, Hero);
        Assert.Equal(Play.At("Hero").position.x + 3.4f, Camera.main.transform.position.x, 3);
        Assert.DoesNotContain(first, Engine.objects);
        Assert.Same(next, GameObject.Find("CubeThis"));
        Transform fresh = Play.At("CubeNext");
        // With orthographicSize 2.5 on the 800 × 480 screen, the view reaches 2.5 × 800 / 480 ≈
        // 4.17 either side of the camera, and the new platform's right edge has to fall inside it.
        Assert.InRange(Camera.main.WorldToScreenPoint(new Vector3(fresh.position.x + fresh.localScale.x / 2, 0, 0)).x, 0, Screen.width);
    }

    [Fact]
    public void StickEndOnTheRedCentreScoresTheExtraPoint() {
        Play.Open("Game", seed: 9);
        Play.Run(Play.HoldTo(Play.At("CubeNext").position.x));
        var effect = RedCenterEffect._instance.GetComponent<Animator>();
        // Waits at most 20 frames of 0.02 s for the hero to start running, so the effect is read
        // before the later 3 s wait, after which it is expected to be off.
        for (int i = 0; i < 20 && Hero != HeroState.run; i++) Play.Run("wait 0.02");
        Assert.True(effect.GetBool("RedEffect"));
        Assert.Contains("[sound] life", Play.Out.ToString());
        Play.Run("wait 3");
        Assert.False(effect.GetBool("RedEffect"));
        Assert.Equal("2", Play.Text("Score"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StickTooShortOrTooLongDropsTheHeroAndEndsTheGame(bool tooLong) {
        Play.Open("Game", seed: 2);
        Transform next = Play.At("CubeNext");
        // The long stick ends 0.5 past the next platform's right edge, the short one 1 before its
        // left edge; HoldTo rounds either to whole frames.
        Play.Run(Play.HoldTo(tooLong ? next.position.x + next.localScale.x / 2 + 0.5f : Play.LeftEdge("CubeNext") - 1), "wait 6");
        Assert.Equal(HeroState.die, Hero);
        Assert.True(Play.At("Hero").position.y < -3);
        Assert.Equal(180, Play.At("RotateCube").eulerAngles.z);
        Assert.Contains("[sound] game over", Play.Out.ToString());
        Assert.Contains("GetScore: 3  MaxScore1: 3  MaxScore2: 0  MaxScore3: 0  Rank: 第一名", Program.Screen());
        Assert.Equal(3, PlayerPrefs.GetInt("maxscore1"));
    }

    [Theory]
    [InlineData(new[] { 9, 2 }, "第二名")]
    [InlineData(new[] { 9, 5, 2 }, "第三名")]
    [InlineData(new[] { 9, 5, 4 }, null)]
    public void GameOverScoreOfThreeShowsItsRankOrHidesIt(int[] best, string rank) {
        Play.Reset();
        // Program.Open is called directly, without Play.Open, so these stored best scores are not
        // cleared; a three lands second after 9, 2, third after 9, 5, 2, and after 9, 5, 4 no Rank
        // text is expected.
        foreach (int score in best) UserData._instance.SetGameOverScore(score);
        Program.Open("Game");
        GameManager._instance.ExcuteGameOver();
        Assert.Equal(rank, GameObject.Find("Rank")?.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void TapWhileRunningJumpsAndTheHeroLandsRunning() {
        Play.Open("Game");
        Play.Run(Play.HoldTo(Play.At("CubeNext").position.x), "wait 0.4", "tap");
        Assert.Equal(HeroState.Jump, Hero);
        Play.Run("wait 0.2");
        Assert.True(Play.At("Hero").position.y > 0);
        Play.Run("wait 0.5");
        Assert.Equal(HeroState.run, Hero);
        Assert.Equal(-0.418f, Play.At("Hero").position.y, 2);
    }

    // Seed 3 sends a bullet at the hero on the way over, seed 20 puts a life pickup on the way.
    [Theory]
    [InlineData(3, "[sound] hurt", "2")]
    [InlineData(20, "[sound] life", "4")]
    public void BulletTakesALifeAndPickupGivesOne(int seed, string sound, string life) {
        Play.Open("Game", seed);
        Play.Run("wait 2", Play.HoldTo(Play.LeftEdge("CubeNext") + 0.1f), "wait 3");
        Assert.Contains(sound, Play.Out.ToString());
        Assert.Equal(life, Play.Text("Life"));
    }

    [Fact]
    public void LifeBelowZeroEndsTheGameAndTheStickNoLongerGrows() {
        Play.Open("Game");
        // Lives start at 3 (a hurt leaves 2, a pickup gives 4 above), so -3 leaves 0 without a
        // game over and one more -1 reaches -1 and ends the game.
        GameManager._instance.OffsetLife(-3);
        Assert.Null(GameObject.Find("gameOverPanel"));
        GameManager._instance.OffsetLife(-1);
        Assert.Contains("GetScore: -1", Program.Screen());
        Play.Run("hold 0.5");
        Assert.Equal(0, Play.At("BaCube").localScale.y);
    }

    [Fact]
    public void BackgroundScrollsOnlyWhileTheHeroRuns() {
        Play.Open("Game");
        Play.Run("wait 1");
        Assert.Equal(0, Play.At("BG").localPosition.x);
        Play.Run(Play.HoldTo(Play.At("CubeNext").position.x), "wait 0.6");
        Assert.True(Play.At("BG").localPosition.x < 0);
    }

    [Fact]
    public void EveryFourthGameOverCallsTheGdtAdAndEveryEighthTheYouMiAd() {
        Play.Open("Game");
        var ads = new List<string>();
        for (int i = 0; i < 8; i++) {
            // Clearing the capture each round leaves Ads() with that round's ad lines only.
            Play.Out.GetStringBuilder().Clear();
            Play.Run("hold 0.1", "wait 1.5", "RePlayClick");
            ads.Add(Ads());
        }
        Assert.Equal(new[] { "", "", "", "[ad] ShowGdtSpot", "", "", "", "[ad] ShowYouMiSpot" }, ads);
    }

    [Fact]
    public void ShowSpotAlwaysCallsOneOfTheTwoAds() {
        Play.Open("Game");
        // global:: is needed because this class has its own Ads method.
        for (int i = 0; i < 20; i++) GameManager._instance.GetComponent<global::Ads>().ShowSpotAlways();
        var ads = Ads().Split(',');
        Assert.Equal(20, ads.Length);
        Assert.Equal(new[] { "[ad] ShowGdtSpot", "[ad] ShowYouMiSpot" }, ads.Distinct().OrderBy(a => a));
    }
}
