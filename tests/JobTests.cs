/*
 * Drives MainScene through the base class's command runner and checks one player-facing feature
 * per test: the start at a saved level, the level-specific cuts and tutorials, timers and fail
 * screens, winning, menus, and triggers such as the bathroom, race, seat and quiz. It also covers
 * side scripts: the cameras, the follower, the terrain painter and the image fade. Each test
 * starts with Play, which seeds PlayerPrefs and GameManager's statics before opening the scene, or
 * with Playing, which also gets past the instructions. It then alternates Run batches of enter,
 * click, press and wait commands with asserts on gm, which Run looks up again after every batch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game offers.
/// </summary>
public class JobTests : Game
{
    [Fact]
    public void StartsAtTheSavedLevel()
    {
        // Play(4, score: 500) stores Quest 3 and TotalScore 500, so the scene opens on levels[3],
        // the fourth level, with the character at LevelPositions[3] and the label "500 Score".
        Play(4, score: 500);
        Assert.Equal(4, gm.Level);
        Assert.True(gm.levels[3].activeSelf);
        Assert.False(gm.levels[0].activeSelf);
        Assert.Equal("01:59", gm.timeLeft.text);
        Assert.Equal(gm.LevelPositions[3].transform.position, gm.Character.transform.position);
        Assert.Equal("500 Score", gm.Score.text);
        // At 1.9 s the instruction panel is still hidden. By 2.1 s it shows the level text and
        // holds time scale at 0 until startOk is clicked, which is why Playing waits 2.1 before
        // clicking.
        Run("wait 1.9");
        Assert.False(gm.instructionOne.activeSelf);
        Run("wait 0.2");
        Assert.Equal("Take your book from the 2nd floor and come back to class...", gm.instructionText.text);
        Assert.Equal(0, Time.timeScale);
        Run("click startOk");
        Assert.Equal(1, Time.timeScale);
        Assert.True(gm.JoyStick.activeSelf);
    }

    [Fact]
    public void LevelOneOpensWithTheBusThenTheTutorialOnce()
    {
        // With tutorialSeen false, level one opens on the bus cut camera, NewCam, and about 11 s
        // later on the tutorial, paused at time scale 0.
        Play(1, tutorialSeen: false);
        Assert.True(gm.NewCam.activeSelf);
        Run("wait 11");
        Assert.False(gm.NewCam.activeSelf);
        Assert.True(gm.Tutorialtxt1.activeSelf && gm.tutorialBtn.activeSelf && gm.cameraAction.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Each text button moves the tutorial one step. During the second step the character is
        // hidden and cameraAction sits at actObj; during the third it sits at actObj2.
        Run("click text2", "wait 6");
        Assert.False(gm.Character.activeSelf);
        Assert.True(gm.Tutorialtxt2.activeSelf);
        Assert.Equal(gm.actObj.transform.position, gm.cameraAction.transform.position);
        Run("click text3", "wait 3");
        Assert.True(gm.Tutorialtxt3.activeSelf && gm.dumyPerson2.activeSelf);
        Assert.Equal(gm.actObj2.transform.position, gm.cameraAction.transform.position);
        Run("click text4", "click text5");
        Assert.True(gm.Tutorialtxt5.activeSelf && gm.JoyStick.activeSelf);
        Run("click tutorialEnd", "wait 2.1");
        Assert.True(gm.Character.activeSelf && gm.MainCamera.activeSelf && gm.instructionOne.activeSelf);
        Assert.False(gm.TutorialPanel.activeSelf);

        // Restart reopens the scene without going through Play, so GameManager's statics carry
        // over: the bus cut and the tutorial are not repeated, and the level goes straight to its
        // instructions.
        Run("click restart", "wait 2.1");
        Assert.False(gm.NewCam.activeSelf || gm.TutorialPanel.activeSelf);
        Assert.True(gm.instructionOne.activeSelf);
    }

    [Fact]
    public void LevelThreeOpensWithItsCutThenTheRatePopup()
    {
        Play(3);
        Assert.True(gm.CutCamera3.activeSelf);
        Assert.False(gm.MainCamera.activeSelf);
        // The level three cut ends after about 8 s. It hands over to the main camera and sets all
        // three kids under L3_kids moving on their splineMove paths.
        Run("wait 8.1");
        Assert.False(gm.CutCamera3.activeSelf);
        Assert.All(Enumerable.Range(0, 3), i => Assert.True(gm.L3_kids.transform.GetChild(i).GetComponent<SWS.splineMove>().enabled));
        Assert.Equal(gm.LevelPositions[2].transform.position, gm.Character.transform.position);
        // The rate popup comes up about 4 s after startOk and pauses the game.
        Run("wait 2.1", "click startOk", "wait 4.1");
        Assert.True(gm.rateUsPopup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("click rateUs");
        // The URL call made by rateUs is written to Console.Error, which Play routed into log.
        Assert.Contains("OpenURL market://details?id=" + Adpack.PACKAGE_NAME, log.ToString());
        Assert.False(gm.rateUsPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The popup is reopened by hand so that the noRate button can be checked as well.
        gm.rateUsPopup.SetActive(true);
        Run("click noRate");
        Assert.False(gm.rateUsPopup.activeSelf);
    }

    [Fact]
    public void TimeUpShowsTheRetryScreen()
    {
        Playing(2);
        Run("wait 0.5");
        Assert.Equal("04:07", gm.timeLeft.text);
        // A timer of 0.6 s runs out within the next 0.2 s wait. The time-up image then shows at
        // half time scale, and about 4.3 s later the retry backdrop replaces it at time scale 0.
        gm.timer = 0.6f;
        Run("wait 0.2");
        Assert.True(gm.timeUpImage.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Run("wait 4.3");
        Assert.True(gm.timesupBackground.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WinAddsAndSavesTheScoreAndUnlocksACar()
    {
        Playing(6);
        // Setting win directly skips playing the level, and one frame later the success camera
        // runs at half speed. Playing seeded TotalScore 0, so 500 in both the label and
        // PlayerPrefs is one win's reward. Winning level six unlocks car2 and leaves car1 at 0.
        gm.win = true;
        Run("wait 0.017");
        Assert.True(gm.MainCamera.GetComponent<SuccessCamera>().enabled);
        Assert.Equal(0.5f, Time.timeScale);
        Run("wait 4.1");
        Assert.True(gm.winGameImage.activeSelf);
        Assert.Equal("500", gm.ScoreText.text);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Run("wait 2.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.Equal(0, PlayerPrefs.GetInt("car1"));
    }

    [Fact]
    public void QuizFailCriesThenShowsTheRetryScreen()
    {
        Playing(8);
        // Entering stay seats the player at the quiz. After 1.1 s its panel is up, and the quiz's
        // Fail button loses the round.
        Run("enter stay", "wait 1.1", "click stay.Fail");
        Assert.True(gm.youLoose.activeSelf);
        Run("wait 1.1");
        Assert.True(Anim("cry"));
        Run("wait 3");
        Assert.True(gm.carDamageBackground.activeSelf);
        // Play set failCounter to 1, so this first failure shows the plain damage retry screen
        // without skipLevel2. Pausing and resuming from that screen must not bring the offer up
        // either.
        Assert.False(gm.skipLevel2.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("press Escape", "click resumeGame", "wait 0.2");
        Assert.False(gm.skipLevel2.activeSelf);
    }

    [Fact]
    public void SecondTimeUpOffersTheSkipWhichCanBeDeclined()
    {
        // Both failures happen in one app start, because restart does not go through Play. The
        // second time-up shows SkipLevel in place of the retry backdrop.
        Playing(2);
        TimeUp();
        Run("click restart", "wait 2.1", "click startOk");
        TimeUp();
        Assert.True(gm.SkipLevel.activeSelf);
        Assert.False(gm.timesupBackground.activeSelf);
        // watchVideo alone does not skip here: the level stays 2 and the offer stays up. NoSkip
        // then falls back to the time-up retry screen.
        Run("click watchVideo");
        Assert.Equal(2, gm.Level);
        Assert.True(gm.SkipLevel.activeSelf);
        Run("click NoSkip");
        Assert.False(gm.SkipLevel.activeSelf);
        Assert.True(gm.timesupBackground.activeSelf);
    }

    [Fact]
    public void EscapePausesAndResumeBringsBackWalking()
    {
        Playing(2);
        // Escape pauses at time scale 0 and hides the joystick. Resume brings back the walking
        // controls and keeps the car canvas off. The pauseMenu button opens the same pause screen.
        Run("press Escape");
        Assert.True(gm.pauseImage.activeSelf);
        Assert.False(gm.JoyStick.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("click resumeGame");
        Assert.False(gm.pauseImage.activeSelf);
        Assert.True(gm.JoyStick.activeSelf && gm.RunFastBtn.activeSelf);
        Assert.False(gm.rccCanvas.enabled);
        Assert.Equal(1, Time.timeScale);
        Run("click pauseMenu");
        Assert.True(gm.pauseImage.activeSelf);
    }

    [Fact]
    public void LeavingOrGoingOnLoadsTheRightScene()
    {
        // Three separate starts share this test, and each Playing call resets the saved prefs
        // before the next check.
        Playing(2);
        Run("click restart", "wait 0.017");
        Assert.Equal("MainScene", Engine.scene);
        Assert.Equal(2, gm.Level);
        // Home leaves Quest at 1, which is level 2 minus one. HomeSuccess stores 2, the next
        // level's index, and sets crazylevel.
        Run("click Home");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));

        Playing(2);
        Run("click HomeSuccess");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Quest"));
        Assert.True(GameManager.crazylevel);

        Playing(2);
        // nextLevel goes through the Loading scene, and one frame later MainScene is back on level
        // 3.
        Run("click nextLevel");
        Assert.Equal("Loading", Engine.scene);
        Run("wait 0.017");
        Assert.Equal(3, gm.Level);
    }

    [Fact]
    public void InfoPopupFromTheRemoveTriggerOnLevelSix()
    {
        Playing(6);
        // The remove trigger hides itself and opens the info popup, paused. InfoOk closes the
        // popup and resumes play.
        Run("enter remove");
        Assert.False(On("remove"));
        Assert.True(gm.InfoInstruction.activeSelf);
        Assert.Equal("Find the student who have stolen your book and take it back...", gm.InfoText.text);
        Assert.Equal(0, Time.timeScale);
        Run("click InfoOk");
        Assert.False(gm.info.activeSelf || gm.InfoInstruction.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // guiOff hides the timer background, and startButton brings it back together with the car
        // canvas.
        Run("click guiOff");
        Assert.False(gm.timerBackImage.activeSelf);
        Run("click startButton");
        Assert.True(gm.rccCanvas.enabled && gm.timerBackImage.activeSelf);
    }

    [Fact]
    public void SettingsSetTheCamera()
    {
        Playing(2);
        var cam = gm.MainCamera.GetComponent<VehicleCamera>();
        // Each camera preset sets VehicleCamera fields directly and closes CamPopUp. The tuple
        // below compares distance, height and Angle in one assert.
        Run("click OpenCam", "click farCam");
        Assert.Equal(8, cam.distance);
        Assert.False(gm.CamPopUp.activeSelf);
        Run("click NearCam");
        Assert.Equal(1.11f, cam.distance);
        Run("click NormalCam");
        Assert.Equal((10f, 2f, 20f), (cam.distance, cam.height, cam.Angle));
        Run("click OpenCar");
        Assert.True(gm.ControlsPopUp.activeSelf);
        Run("click CloseSetting");
        Assert.False(gm.ControlsPopUp.activeSelf);
    }

    [Fact]
    public void BathroomMovesToTheSinkForWashing()
    {
        Playing(1);
        // Child(0, 1) is the second child of the level root's first child. The bath trigger
        // switches it on and hides the joystick, and about 3 s later the character stands at
        // Child(1) with the wash button up.
        Assert.False(Child(0, 1).gameObject.activeSelf);
        Run("enter bath");
        Assert.False(On("bath"));
        Assert.False(gm.JoyStick.activeSelf);
        Assert.True(Child(0, 1).gameObject.activeSelf);
        Run("wait 3.1");
        Assert.Equal(Child(1).position, gm.Character.transform.position);
        Assert.True(gm.washBtn.activeSelf);
        // The wash animation runs about 3 s, then the button goes away and the joystick comes
        // back.
        Run("click WashHands");
        Assert.True(Anim("wash"));
        Run("wait 3.1");
        Assert.False(Anim("wash") || gm.washBtn.activeSelf);
        Assert.True(gm.JoyStick.activeSelf);
    }

    [Fact]
    public void PickingUpAndCheckpoints()
    {
        Playing(4);
        // The park trigger offers the pick button. The pick animation lasts about a second, then
        // removes the trigger and shows ChildBook.
        Run("enter park");
        Assert.True(gm.PickBtn.activeSelf);
        Run("click PickBook");
        Assert.True(Anim("pick"));
        Run("wait 1.1");
        Assert.False(On("park") || Anim("pick"));
        Assert.True(gm.ChildBook.activeSelf);
        Run("enter book");
        Assert.True(gm.PickBtn.activeSelf);
        Assert.False(Child(0, 1).gameObject.activeSelf);
        // The CheckPoint trigger hides itself and turns on Child(0, 1).
        Run("enter CheckPoint");
        Assert.False(On("CheckPoint"));
        Assert.True(Child(0, 1).gameObject.activeSelf);
    }

    [Fact]
    public void RaceStartsTheClassmatesAndThePlayerFinishesFirst()
    {
        Playing(5);
        Assert.False(Child(1).gameObject.activeSelf || Child(0, 1).gameObject.activeSelf);
        // The race trigger shows the classmates under Child(1) and Child(0, 1) and swaps the
        // joystick for raceBtn.
        Run("enter race");
        Assert.True(Child(1).gameObject.activeSelf && Child(0, 1).gameObject.activeSelf);
        Assert.True(gm.raceBtn.activeSelf);
        Assert.False(gm.JoyStick.activeSelf);
        var start = Child(1).position;
        // Half a second after LetsRace, Child(1) has gained 1.4 to 1.7 units along z.
        Run("click LetsRace", "wait 0.5");
        Assert.True(gm.kidsRace);
        Assert.InRange(Child(1).position.z - start.z, 1.4f, 1.7f);
        // Reaching the finish line first ends kidsRace without setting damage. RuleTests covers
        // the case where a classmate finishes first.
        Run("enter finishLine");
        Assert.False(gm.kidsRace);
        Assert.False(gm.damage);
    }

    [Fact]
    public void FinishLineSitsThenWins()
    {
        Playing(4);
        // On level 4 the finish line puts the character at successPos[3]. It sits about a second
        // later, and a second after that time scale drops to half.
        Run("enter finishLine");
        Assert.False(On("finishLine"));
        Assert.Equal(gm.Character.GetComponent<Person>().successPos[3].transform.position, gm.Character.transform.position);
        Run("wait 1.1");
        Assert.True(Anim("sit"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 1");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void LevelTwoSeatRidesTheBusToItsTutorial()
    {
        Playing(2);
        // The level two seat trigger moves the character to Child(1) and cameraAction to Child(2),
        // then removes itself.
        Run("enter sit");
        Assert.Equal(Child(1).position, gm.Character.transform.position);
        Assert.Equal(Child(2).position, gm.cameraAction.transform.position);
        Assert.True(gm.sitButton.activeSelf && gm.cameraAction.activeSelf);
        Assert.False(On("sit"));
        var bus = gm.L2_Bus.transform.position;
        // Over about 5 s the bus moves 20 units along z, compared after rounding to whole units.
        // Its Bus2 script is then off and tutorial2 is up. The tutorial's button appears about 2 s
        // later, paused, and the stand button only follows it.
        Run("click SitButton", "wait 5.1");
        Assert.True(Anim("sit"));
        Assert.Equal(20, gm.L2_Bus.transform.position.z - bus.z, 0);
        Assert.False(gm.L2_Bus.GetComponent<Bus2>().enabled);
        Assert.True(gm.tutorial2.activeSelf);
        Assert.False(gm.standButton.activeSelf);
        Run("wait 2.1");
        Assert.True(gm.tutorialbtn2.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("click TutorialTwo_End");
        Assert.True(gm.standButton.activeSelf);
        Run("click stand");
        Assert.False(Anim("sit") || gm.standButton.activeSelf);
        Assert.True(gm.MainCamera.activeSelf && gm.JoyStick.activeSelf);
    }

    [Fact]
    public void StudyShowsTheStandButtonASecondLater()
    {
        Playing(9);
        // The study trigger on level 9 seats the character at Child(3) with the camera at
        // Child(4), and shows the stand button after about a second.
        Run("enter study");
        Assert.Equal(Child(3).position, gm.Character.transform.position);
        Assert.Equal(Child(4).position, gm.cameraAction.transform.position);
        Assert.True(gm.sitButton.activeSelf);
        Assert.False(gm.standButton.activeSelf);
        Run("wait 1.1");
        Assert.True(gm.standButton.activeSelf);
    }

    [Fact]
    public void QuizAsksFourQuestionsThenWins()
    {
        Playing(8);
        // The quiz seats the player at once and opens its first question about a second later.
        Run("enter stay");
        var quiz = Active<stay>();
        Assert.True(Anim("sit"));
        Assert.False(quiz.plane1.activeSelf);
        Run("wait 1.1");
        Assert.True(quiz.plane.activeSelf && quiz.plane1.activeSelf && quiz.Btn_13.activeSelf);
        // The three buttons step through the questions, leaving only the fourth panel and its
        // button up. stay.win then closes the quiz and its camera at half time scale.
        Run("click stay.testTwo", "click stay.testThree", "click stay.testFour");
        Assert.True(quiz.plane4.activeSelf && quiz.Btn_41.activeSelf);
        Assert.False(quiz.plane3.activeSelf || quiz.Btn_31.activeSelf);
        Run("click stay.win");
        Assert.False(quiz.plane.activeSelf || gm.cameraAction.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void ThiefIsHitAndHurt()
    {
        Playing(6);
        Assert.False(Child(1).gameObject.activeSelf);
        // The Enemy trigger puts the character at Child(5) with the hit button up. Hitting sets
        // hit on the player and hurt on Child(2). After 1.6 s hit is cleared and Child(1) appears.
        Run("enter Enemy");
        Assert.Equal(Child(5).position, gm.Character.transform.position);
        Assert.True(gm.hitButton.activeSelf);
        Run("click hitKid");
        Assert.True(Anim("hit"));
        Assert.True(Child(2).GetComponent<Animator>().GetBool("hurt"));
        Run("wait 1.6");
        Assert.False(Anim("hit"));
        Assert.True(Child(1).gameObject.activeSelf);
    }

    [Fact]
    public void RunFastTogglesTheJoystickSpeed()
    {
        Playing(2);
        var stick = gm.JoyStick.GetComponent<EasyJoystick>();
        // Each RunFast click flips the joystick's speed.y between 4 and 2.
        Run("click RunFast");
        Assert.Equal(4, stick.speed.y);
        Run("click RunFast");
        Assert.Equal(2, stick.speed.y);
    }

    [Fact]
    public void SceneryTogglesAndTheCarReturnsToTheRefreshPoint()
    {
        Playing(2);
        Run("click HouseOff", "click HouseInsideOff", "click SchoolOff");
        Assert.False(gm.house.activeSelf || gm.houseInside.activeSelf || gm.School.activeSelf);
        Run("click HouseOn", "click HouseInsideOn", "click SchoolOn");
        Assert.True(gm.house.activeSelf && gm.houseInside.activeSelf && gm.School.activeSelf);
        // With gameplay.count at 2, refreshPos moves playerCar[2] to the refresh point.
        gameplay.count = 2;
        Run("click refreshPos");
        Assert.Equal(gm.refresh.transform.position, gm.playerCar[2].transform.position);
    }

    [Fact]
    public void DoorOpensThenClosesThenIdles()
    {
        Playing(2);
        // The door trigger sets inside, then after about 2 s close, then a second later idle,
        // clearing the flag set before.
        Run("enter door");
        var door = Active<door>().anim;
        Assert.True(door.GetBool("inside"));
        Run("wait 2.1");
        Assert.True(door.GetBool("close") && !door.GetBool("inside"));
        Run("wait 1");
        Assert.True(door.GetBool("idle") && !door.GetBool("close"));
    }

    [Fact]
    public void FriendDinoWalksToTheEnemyThenWinsLevelTenOnce()
    {
        Playing(10);
        var enemy = Child(12).gameObject;
        Assert.Equal("Enemy", enemy.name);
        // A second object named and tagged Enemy is placed at the first one's spot. Once the first
        // is deactivated, the dino still has a target, and that one must be put down too.
        var next = new GameObject("Enemy") { tag = "Enemy" };
        next.transform.position = enemy.transform.position;
        next.AddComponent<Animation>();
        next.AddComponent<MapMarker>();
        Run("wait 14");
        Assert.True(Vector3.Distance(Active<FriendDino>().transform.position, enemy.transform.position) <= 5);
        Assert.Equal("Stand Die", enemy.GetComponent<Animation>().playing);
        Assert.False(enemy.GetComponent<MapMarker>().isActive);
        Assert.True(enemy.activeSelf);
        Run("wait 1.5");
        Assert.False(enemy.activeSelf);
        Assert.True(next.activeSelf);
        Run("wait 1.5");
        Assert.False(next.activeSelf);
        // The win comes about 7 s after the last enemy, paused. Three seconds later the score is
        // still 500 from a TotalScore of 0, so the win was counted once.
        Run("wait 7");
        Assert.True(gm.winGameImage.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("wait 3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void OtherPersonFollowsAndStopsClose()
    {
        Playing(2);
        var friend = Active<OtherPerson>();
        // Placed 10 units away, the follower runs and is 5 units away after a second, rounded to
        // whole units. Within the next second it stops at 3 units or less and idles.
        friend.transform.position = gm.Character.transform.position + new Vector3(10, 0, 0);
        Run("wait 1");
        Assert.Equal(5, Vector3.Distance(friend.transform.position, gm.Character.transform.position), 0);
        Assert.True(friend.anim.GetBool("run"));
        Run("wait 1");
        Assert.True(Vector3.Distance(friend.transform.position, gm.Character.transform.position) <= 3);
        Assert.True(friend.anim.GetBool("idle") && !friend.anim.GetBool("run"));
    }

    [Fact]
    public void CamerasSwitchDriftAndCircle()
    {
        Playing(1);
        var cams = Active<VideoCamera>();
        // The VideoCamera buttons switch which single camera is active.
        Run("click VideoCamera.CameraTwo");
        Assert.True(cams.CamTwo.activeSelf);
        Assert.False(gm.MainCamera.activeSelf || cams.CamOne.activeSelf);
        Run("click VideoCamera.MainCamera");
        Assert.True(gm.MainCamera.activeSelf);
        Assert.False(cams.CamTwo.activeSelf);

        // BusComing makes NewCam drift, and after about 6 s hands back to the main camera, hiding
        // cameraAction and dumyPerson.
        Run("click VideoCamera.BusComing");
        var cut = gm.NewCam.transform.position;
        Run("wait 1");
        Assert.NotEqual(cut, gm.NewCam.transform.position);
        Run("wait 5.1");
        Assert.True(gm.MainCamera.activeSelf);
        Assert.False(gm.cameraAction.activeSelf || gm.dumyPerson.activeSelf);

        // Once won, the main camera moves around the player while its distance stays the same to
        // three decimals.
        gm.win = true;
        Run("wait 0.017");
        var player = gm.Character.transform.position;
        var from = gm.MainCamera.transform.position;
        Run("wait 1");
        Assert.NotEqual(from, gm.MainCamera.transform.position);
        Assert.Equal(Vector3.Distance(from, player), Vector3.Distance(gm.MainCamera.transform.position, player), 3);
    }

    [Fact]
    public void TerrainKeysMoveTheAlphamapWeight()
    {
        Play(1);
        var data = Active<TerrainTextureChanger>().terrain.terrainData;
        // Weight reads the alphamap sample at row 2, column 3 of the 4 by 4 block for one layer.
        float Weight(int layer) => data.GetAlphamaps(0, 0, 4, 4)[2, 3, layer];
        // Each key press makes its paired layer weigh fully at that sample.
        foreach (var (key, layer) in new[] { ("P", 3), ("O", 0), ("J", 2), ("N", 1), ("O", 0), ("Space", 3) })
        {
            Run("press " + key);
            Assert.Equal(1, Weight(layer));
        }
        // The sample is mixed by hand, 0.25 on layer 0 and 0.75 on layer 3. Right after C is
        // pressed the mix is unchanged, and one frame later layer 0 weighs fully.
        var maps = data.GetAlphamaps(0, 0, 4, 4);
        maps[2, 3, 0] = 0.25f;
        maps[2, 3, 3] = 0.75f;
        data.SetAlphamaps(0, 0, maps);
        Run("press C");
        Assert.Equal(0.75f, Weight(3));
        Run("wait 0.017");
        Assert.Equal(1, Weight(0));
    }

    [Fact]
    public void ImageFadeFadesInAndOut()
    {
        Playing(2);
        var group = gm.f_image.GetComponent<CanvasGroup>();
        // The fade image is partly opaque 0.1 s in, fully opaque by 0.4 s, and inactive by 1.8 s.
        Run("click ImageFade", "wait 0.1");
        Assert.True(gm.f_image.enabled && gm.f_image.gameObject.activeSelf);
        Assert.InRange(group.alpha, 0.1f, 0.9f);
        Run("wait 0.3");
        Assert.True(group.alpha >= 1);
        Run("wait 1.4");
        Assert.False(gm.f_image.gameObject.activeSelf);
    }

    [Fact]
    public void AdsAreNotCalledOffAndroidAndTheirButtonsStillWork()
    {
        Play(2);
        // Play, unlike Playing, lets Escape and resume be tried before the instructions. None of
        // the logged ad calls may appear, and the game must still run at time scale 1.
        Run("press Escape", "click resumeGame", "wait 2.1", "click startOk");
        Assert.DoesNotContain("ad: Advertisement", log.ToString());
        Assert.DoesNotContain("ad: Admob.initAdmob", log.ToString());
        Assert.DoesNotContain("ad: HZ", log.ToString());
        Assert.Equal(1, Time.timeScale);
        Run("click nextLevel");
        // nextLevel from level 2 stores Quest 2, and a frame later Home still loads MainMenu.
        Assert.Equal(2, PlayerPrefs.GetInt("Quest"));
        Run("wait 0.017", "click Home");
        Assert.Equal("MainMenu", Engine.scene);
    }
}
