/*
 * Checks the branches that JobTests' flows rest on: a second failure by damage, level seven's
 * time-up win, timer label flooring, the last level's saved progress, and the results of the
 * rewarded video. It also covers resuming with the character hidden, level-specific pick, race,
 * finish-line and seat variants, the success camera, and the runner's replies to commands it does
 * not understand.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules, branches and error paths that JobTests rest on.
/// </summary>
public class RuleTests : Game
{
    [Fact]
    public void SecondDamageOffersTheSkipAndNoSkipGoesBackToItsRetryScreen()
    {
        Playing(8);
        // Damage is set twice, with a restart in between. The second time, the skip offer replaces
        // the damage retry screen, and NoSkip returns to that screen, not to the time-up one.
        gm.damage = true;
        Run("wait 4.2");
        Assert.True(gm.carDamageBackground.activeSelf);
        Run("click restart", "wait 2.1", "click startOk");
        gm.damage = true;
        Run("wait 4.2");
        Assert.True(gm.skipLevel2.activeSelf);
        Assert.False(gm.carDamageBackground.activeSelf);
        Run("click NoSkip");
        Assert.False(gm.skipLevel2.activeSelf);
        Assert.True(gm.carDamageBackground.activeSelf);
        Assert.False(gm.timesupBackground.activeSelf);
    }

    [Fact]
    public void TimeUpOnLevelSevenWins()
    {
        Playing(7);
        // On level seven a running-out timer counts as a win, paying 500 with no time-up screens.
        gm.timer = 0.6f;
        Run("wait 4.5");
        Assert.False(gm.timeUpImage.activeSelf || gm.timesupBackground.activeSelf);
        Assert.True(gm.winGameImage.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void TimerLabelFloorsTheSeconds()
    {
        Play(2, score: 500);
        Assert.Equal("500 Score", gm.Score.text);
        Run("wait 2.1");
        // The instructions hold time scale at 0 while the label is read. 299.6 floors to 299 s,
        // shown as 04:59, and 59.6 shows as 00:59.
        gm.timer = 299.6f;
        Run("wait 0.017");
        Assert.Equal("04:59", gm.timeLeft.text);
        gm.timer = 59.6f;
        Run("wait 0.017");
        Assert.Equal("00:59", gm.timeLeft.text);
    }

    [Fact]
    public void LevelTenSavesNoProgress()
    {
        Playing(10);
        Run("click nextLevel");
        // Quest stays 9, level 10 minus one, after both nextLevel and HomeSuccess.
        Assert.Equal(9, PlayerPrefs.GetInt("Quest"));
        Playing(10);
        Run("click HomeSuccess");
        Assert.Equal(9, PlayerPrefs.GetInt("Quest"));
    }

    [Fact]
    public void OnlyAFinishedRewardedVideoSkipsTheLevel()
    {
        Playing(4);
        // failCounter 2 stands for a second failure. A Skipped video leaves MainScene unchanged. A
        // Finished one loads level 5, stores Quest 4 and resets failCounter to 1.
        GameManager.failCounter = 2;
        Advertisement.LoadForTest(ShowResult.Skipped);
        Run("click watchVideo");
        Assert.Equal("MainScene", Engine.scene);
        Advertisement.LoadForTest(ShowResult.Finished);
        Run("click watchVideo", "wait 0.017");
        Assert.Equal(5, gm.Level);
        Assert.Equal(4, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(1, GameManager.failCounter);
    }

    [Fact]
    public void ResumeWithTheCharacterHiddenShowsTheCarControls()
    {
        Play(1, tutorialSeen: false);
        // text2 hides the character, so resuming shows the car controls in place of the joystick.
        Run("wait 11", "click text2", "click pauseMenu", "click resumeGame");
        Assert.False(gm.Character.activeSelf);
        Assert.True(gm.rccCanvas.enabled && gm.ControlsButton.activeSelf && gm.refreshBtn.activeSelf);
        Assert.False(gm.JoyStick.activeSelf || gm.RunFastBtn.activeSelf);
    }

    [Fact]
    public void PickBookOnLevelSixPicksFromTheFloorAndShowsTheLevelsItem()
    {
        Playing(6);
        Assert.False(Child(0, 0).gameObject.activeSelf);
        // On level six the pick uses downPick and turns on Child(0, 0).
        Run("enter book", "click PickBook");
        Assert.True(Anim("downPick"));
        Assert.False(Anim("pick"));
        Assert.True(Child(0, 0).gameObject.activeSelf);
    }

    [Fact]
    public void RaceIsLostWhenAClassmateFinishesFirst()
    {
        Playing(5);
        // By 10.5 s a classmate has finished, so the race is lost with no score added.
        Run("enter race", "click LetsRace", "wait 10.5");
        Assert.True(gm.youLoose.activeSelf);
        Assert.False(gm.kidsRace);
        Run("wait 4.1");
        Assert.True(gm.carDamageBackground.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void FinishLineOffTheSittingLevelsIdles()
    {
        Playing(2);
        // On level two the finish line idles the character instead of sitting it.
        Run("enter finishLine", "wait 1.1");
        Assert.True(Anim("idle"));
        Assert.False(Anim("sit"));
    }

    [Fact]
    public void SeatOffLevelTwoShowsTheStandButtonTwoSecondsLater()
    {
        Playing(3);
        // Off level two, the seat shows the stand button about 2 s later, with no tutorial.
        Run("enter sit", "click SitButton", "wait 2.1");
        Assert.True(gm.standButton.activeSelf);
        Assert.False(gm.tutorial2.activeSelf);
    }

    [Fact]
    public void SuccessCameraRisesAndBacksOffOnLevelTwo()
    {
        Playing(2);
        gm.win = true;
        Run("wait 0.017");
        var from = gm.MainCamera.transform.position;
        Run("wait 1");
        // On level two the winning camera rises 0.5 units in a second, compared to one decimal.
        Assert.Equal(0.5f, gm.MainCamera.transform.position.y - from.y, 1);
    }

    [Fact]
    public void CommandsThatAreNotUnderstoodSaySo()
    {
        Play(2);
        var output = new StringWriter();
        Console.SetOut(output);
        Run("fly", "press Q", "enter nowhere", "click nothing", "click stay.nothing", "show nobody", "show");
        // Output goes back to standard output with AutoFlush, so later tests do not write into
        // this StringWriter.
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        var lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Seven commands give eight non-empty lines, and the seventh starts with the level and the
        // timer.
        Assert.Equal(8, lines.Length);
        Assert.StartsWith("Level 2  timer 04:09", lines[6]);
    }
}
