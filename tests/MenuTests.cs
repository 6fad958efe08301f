/*
 * Opens the menu scene and drives its handlers by name through Play.Run, checking the status line
 * built by Program.Screen, the saved music setting and the loaded scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
    [Fact]
    public void MenuOpensWithTheBestThreeAndTheSavedMusicSetting() {
        Play.Reset();
        // Stored in any order, the three scores come back ranked 7, 4, 2.
        foreach (int score in new[] { 4, 7, 2 }) UserData._instance.SetGameOverScore(score);
        UserData._instance.SetIsOpenMusic(false);
        Program.Open("Main");
        Play.Run("OnRankClick");
        Assert.Contains("MaxScore1: 7  MaxScore2: 4  MaxScore3: 2  MusicButton: music off  BgMusic: stopped", Program.Screen());
    }

    [Fact]
    public void MusicClickTurnsTheMusicOffAndOnAndTheGameOpensSilent() {
        Play.Open("Main");
        Assert.Contains("MusicButton: music on  BgMusic: playing (volume 0.5)", Program.Screen());
        Play.Run("MusicClick");
        Assert.Contains("MusicButton: music off  BgMusic: stopped (volume 0)", Program.Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("isOpenMusic"));
        Play.Run("BeginClick");
        // With music off the game's sounds still play, at volume 0.
        Play.Run(Play.HoldTo(Play.At("CubeNext").position.x), "wait 0.3");
        Assert.Contains("[sound] game music (volume 0)", Play.Out.ToString());
        Assert.Contains("[sound] cube (volume 0)", Play.Out.ToString());
        // esc returns to Main, where MusicClick turns the music back on and saves 1.
        Play.Run("esc", "MusicClick");
        Assert.Contains("MusicButton: music on  BgMusic: playing (volume 0.5)", Program.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("isOpenMusic"));
    }

    [Fact]
    public void HelpAndAchievementPanelsOpenAndClose() {
        Play.Open("Main");
        Play.Run("HelpClick");
        Assert.Contains("HelpPanel: open", Program.Screen());
        Play.Run("OnHelpCloseClick", "OnRankClick");
        Assert.Contains("HelpPanel: closed  MyAchievePanel: open", Program.Screen());
        Play.Run("OnCloseMyAchieveClick");
        Assert.Null(GameObject.Find("MyAchievePanel"));
    }

    [Fact]
    public void ButtonsAndEscapeChangeSceneAndExitQuits() {
        Play.Open("Main");
        Play.Run("BeginClick");
        Assert.Equal("Game", Engine.scene);
        Play.Run("esc");
        Assert.Equal("Main", Engine.scene);
        // RePlayClick after a 0.2 s hold starts over with the stick back at 0.
        Play.Run("BeginClick", "hold 0.2", "RePlayClick");
        Assert.Equal(0, Play.At("BaCube").localScale.y);
        Play.Run("ReturnClick");
        Assert.Equal("Main", Engine.scene);
        Play.Run("ExitClick");
        Assert.True(Engine.quit);
    }
}
