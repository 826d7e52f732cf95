/*
 * Runs one level of the game as a per-scene controller. Start reads the saved quest index, turns
 * on the matching level root, places the character, sets that level's countdown and picks an
 * intro: the bus cutscene and tutorial, a cutscene camera, or the instruction popup. Update then
 * runs the countdown, reacts to the win and damage flags, and opens the pause menu on Escape. Win,
 * damage and time-out each hide the HUD, switch to the success camera and, after timed coroutines,
 * freeze play with Time.timeScale 0 behind a result panel that UI buttons close. Score, fail count
 * and tutorial state are static or kept in PlayerPrefs, so they outlast the scene reloads started
 * by restart and nextLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{



    public GameObject winImage, timeUpImage, ChildBook;
    public GameObject MainCamera;
    public float winPauseTime = 2f;
    /// <summary>
    /// Set true to start the win sequence. Update handles it and clears it in the same frame, so
    /// each time it is set, one ad coroutine and one wait() run.
    /// </summary>
    public bool win;
    public GameObject youLoose, timesupBackground;
    public Button timesupHomeButton, timesupRestartButton;
    /// <summary>
    /// Static, so it survives the scene reload done by restart. It starts at 1: the first failure
    /// shows the retry panel and raises it to 2, and every later failure shows the skip-level panel
    /// instead. nextLevel puts it back to 1.
    /// </summary>
    public static int failCounter = 1;
    public Canvas rccCanvas;
    /// <summary>
    /// One root per level, indexed by Level - 1. Start turns on only the current root, and several
    /// handlers reach into its children by index, so the child order matters.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// nextLevel and HomeSuccess set this true and Home sets it false. It is static, so the value
    /// carries into the next scene.
    /// </summary>
    public static bool crazylevel;
    public GameObject[] playerCar;
    public GameObject info;
    /// <summary>
    /// Counts from 1. Start sets it to the saved Quest value plus 1, so a missing key, which reads
    /// as 0, gives level 1.
    /// </summary>
    public int Level;
    public GameObject timerBackImage, pauseImage, winGameImage;
    public Button resumeButton, restartButton, winAndRestartButton, homeButton, nextLevelButton, quitbutton;
    public Text timeLeft;
    /// <summary>
    /// Countdown in seconds, lowered by scaled time in Update. Start sets its length for each
    /// level, and dropping to 0.5 or below ends the level.
    /// </summary>
    public float timer;
    public GameObject carDamageBackground;
    public Button carDamageHomeButton;
    public Button carDamageRestartButton;
    public bool levelUp;
    public GameObject rateUsPopup;
    public mainmenu menuscript;
    /// <summary>
    /// When this is true, Update runs the lose sequence and damageWait.
    /// </summary>
    public bool damage;
    public GameObject instructionOne;
    public Text instructionText;
    /// <summary>
    /// stopTime freezes the countdown once a win starts.
    /// </summary>
    public bool carloose, stopTime;
    public bool playerWin;
    public GameObject cameraAction;
    public GameObject startAlert;
    public bool parked;
    public GameObject bus;
    public Image loading;
    public GameObject[] alertText;


    // --score---
    private static int TotalScore;
    /// <summary>
    /// Points added for each win. Start sets it to 500.
    /// </summary>
    private int SuccessScore;
    public Text Score;
    public GameObject L3tutorial;
    public Text ScoreText;
    /// <summary>
    /// Copy of TotalScore taken by UpdateScore. wait() saves this copy to PlayerPrefs.
    /// </summary>
    int ScorePoints;
    public GameObject ScoreBar;
    public GameObject SkipLevel;
    public bool timerOver;
    public GameObject[] LevelPositions;
    public GameObject pauseButton;

    //----Controls------
    public GameObject ControlsPopUp;
    public GameObject ControlsButton;

    //--Tutorial-----
    public GameObject TutorialPanel;
    public GameObject Tutorialtxt1;
    public GameObject Tutorialtxt2;
    public GameObject Tutorialtxt3;
    public GameObject Tutorialtxt4;
    public GameObject Tutorialtxt5;
    public GameObject map;
    public GameObject RunFastBtn;
    /// <summary>
    /// Static toggle flipped by RunFast: true goes with a joystick vertical speed of 4, false with
    /// 2.
    /// </summary>
    public static bool Run;
    public GameObject takeText;

    public Text resumeCounter;
    public static bool backCam;
    //-----Settings popup------
    public GameObject settingPopup, settingPanel, CamPopUp;

    //--skip Level ----
    public GameObject skipLevel2;

    public AudioClip click;
    public int j;

    //---Crash---
    public GameObject Fire, Hitted, Burn, TrackOut;
    public GameObject refresh;
    public Text speed;

    public GameObject refreshBtn;
    public GameObject explosion;

    /// <summary>
    /// Static and not saved, so the level 1 tutorial plays once per app session. WaitNew sets it
    /// when the tutorial starts.
    /// </summary>
    public static bool tutorialSeen;
    /// <summary>
    /// restart sets this true just before reloading MainScene. It is static, so the reloaded scene
    /// still sees it.
    /// </summary>
    public static bool D_light;

    public GameObject tutorialBtn, tutorialbtn2;
    public GameObject infoBtn;

    watchvideo wtchvid;

    public GameObject Character;
    public GameObject CarButton;
    public Person PN;
    public OtherPerson OP;
    public GameObject JoyStick;
    public bool DinoAttack;
    public bool dead;
    /// <summary>
    /// While true, Update keeps raising and widening the follow camera every frame. A win in this
    /// state keeps normal time and the follow camera instead of the slow-motion success view.
    /// </summary>
    public bool waterSuccess;

    public GameObject[] CarPositions;

    public bool CarTarget, CharacterTarget;
    public GameObject LeaveCarbtn;
    public GameObject T1_1, T1_2;
    public GameObject tutorial2;


    public bool EnemyDeath;
    public GameObject house, houseInside, School, dumyPerson, dumyPerson2;
    public GameObject actObj, actObj2;
    public GameObject PickBtn;
    public Image f_image;
    public GameObject sitButton, standButton;

    public GameObject L2_Bus, CutCamera3;

    public GameObject raceBtn, hitButton, washBtn;
    /// <summary>
    /// Set by LetsRace when the race starts and cleared in Start.
    /// </summary>
    public bool kidsRace;
    public GameObject InfoInstruction;
    public Text InfoText;

    public GameObject L3_kids, NewCam;
    /// <summary>
    /// Order matters. Every panel and button is hidden first, then the saved level is read and one
    /// branch per level sets the countdown and starts the intro, so each intro shows only what it
    /// turns on itself.
    /// </summary>
    void Start()
    {
        Run = false;

        NewCam.SetActive(false);
        L3_kids.SetActive(false);
        ChildBook.SetActive(false);
        infoBtn.SetActive(false);
        washBtn.SetActive(false);
        hitButton.SetActive(false);
        kidsRace = false;
        raceBtn.SetActive(false);
        CutCamera3.SetActive(false);
        standButton.SetActive(false);
        sitButton.SetActive(false);
        dumyPerson2.SetActive(false);
        f_image.enabled = false;
        f_image.gameObject.SetActive(false);
        PickBtn.SetActive(false);
        EnemyDeath = false;
        tutorial2.SetActive(false);
        LeaveCarbtn.SetActive(false);
        CarTarget = false;
        CharacterTarget = false;
        waterSuccess = false;
        dead = false;
        DinoAttack = false;
        JoyStick.SetActive(false);
        // FindObjectOfType returns the first active object of that type in the scene, or null if
        // there is none.
        wtchvid = FindObjectOfType(typeof(watchvideo)) as watchvideo;
        PN = FindObjectOfType(typeof(Person)) as Person;
        OP = FindObjectOfType(typeof(OtherPerson)) as OtherPerson;
        CarButton.SetActive(false);
        tutorialBtn.SetActive(false);
        tutorialbtn2.SetActive(false);
        refreshBtn.SetActive(false);
        Hitted.SetActive(false);
        Burn.SetActive(false);
        TrackOut.SetActive(false);
        skipLevel2.SetActive(false);
        settingPopup.SetActive(false);
        settingPanel.SetActive(false);
        CamPopUp.SetActive(false);
        backCam = false;
        takeText.SetActive(false);

        map.SetActive(true);

        //-----Tutorial square panel-------

        TutorialPanel.SetActive(false);
        Tutorialtxt1.SetActive(false);
        Tutorialtxt2.SetActive(false);
        Tutorialtxt3.SetActive(false);
        Tutorialtxt4.SetActive(false);
        Tutorialtxt5.SetActive(false);
        ControlsButton.SetActive(false);
        ControlsPopUp.SetActive(false);

        win = false;
        pauseButton.SetActive(false);
        timerOver = false;
        SkipLevel.SetActive(false);
        ScoreBar.SetActive(false);



        // A missing key reads as 0, so the first run starts with a score of zero.
        TotalScore = PlayerPrefs.GetInt("TotalScore");
        ShowScore();
        L3tutorial.SetActive(false);

        SuccessScore = 500;
        loading.fillAmount = 0f;
        parked = false;
        Score.text = TotalScore + " Score";
        // Default countdown. Every branch for levels 1 to 10 below replaces it.
        timer = 3f;
        levelUp = false;
        damage = false;
        carloose = false;
        stopTime = false;
        playerWin = false;
        ///----alert images-----
        startAlert.SetActive(false);
        cameraAction.SetActive(false);
        instructionOne.gameObject.SetActive(false);
        winImage.SetActive(false);
        timeUpImage.gameObject.SetActive(false);
        timerBackImage.SetActive(false);
        youLoose.gameObject.SetActive(false);
        menuscript = GetComponent<mainmenu>();
        rateUsPopup.gameObject.SetActive(false);
        rccCanvas.enabled = false;
        info.gameObject.SetActive(false);
        pauseImage.gameObject.SetActive(false);
        winGameImage.gameObject.SetActive(false);
        timesupBackground.gameObject.SetActive(false);
        carDamageBackground.gameObject.SetActive(false);
        // Time.timeScale is global and survives scene loads. wait() leaves it at 0 before
        // nextLevel loads a new scene, so it is set back to 1 here.
        Time.timeScale = 1;
        // The ad SDKs start only in an Android player, never in the editor.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                UnityEngine.Advertisements.Advertisement.Initialize(Adpack.Unity_ID);
                admob.Admob.Instance().initAdmob(Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);
                admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
                admob.Admob.Instance().loadInterstitial();

                Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
                Heyzap.HZInterstitialAd.fetch("default");

                AppLovin.SetSdkKey(Adpack.apploving);
                AppLovin.InitializeSdk();
                AppLovin.SetUnityAdListener(this.gameObject.name);
                AppLovin.PreloadInterstitial();
            }
        }
        MainCamera.GetComponent<SuccessCamera>().enabled = false;
        // Example: a saved Quest of 2 gives Level 3, which turns on levels[2] and later uses
        // LevelPositions[2].
        Level = PlayerPrefs.GetInt("Quest");
        Level += 1;
        // This is false only if the stored value is negative. A stored -1 gives Level 0, and no
        // level root is turned on.
        if (Level > 0)
        {
            levels[Level - 1].SetActive(true);
        }




        // All alert texts are hidden first, and then only level 1 shows its own.
        for (int i = 0; i < alertText.Length; i++)
        {
            alertText[i].SetActive(false);
        }
        if (Level == 1)
        {

            alertText[Level - 1].SetActive(true);
            timerBackImage.SetActive(false);
            timer = 300f;
            cameraAction.SetActive(false);
            Character.transform.position = LevelPositions[Level - 1].transform.position;
            Character.transform.rotation = LevelPositions[Level - 1].transform.rotation;
            MainCamera.GetComponent<VehicleCamera>().target = Character.transform;
            // The bus cutscene and tutorial play only while tutorialSeen is false. Later plays in
            // the same session go straight to the instruction popup.
            if (!tutorialSeen)
            {
                BusComing();
            }
            else
            {
                MainCamera.SetActive(true);

                cameraAction.SetActive(false);
                dumyPerson.SetActive(false);
                dumyPerson2.SetActive(false);
                StartCoroutine(instructions());
            }
            // In both cases the main camera starts at the T1_1 marker.
            MainCamera.transform.position = T1_1.transform.position;
            MainCamera.transform.rotation = T1_1.transform.rotation;

        }
        else if (Level == 2)
        {
            timer = 250f;
            StartCoroutine(instructions());
            StartLevel();
        }
        else if (Level == 3)
        {
            timer = 200f;
            // Level 3 opens with a cutscene camera. MainCamOn places the character and shows the
            // instructions 8 seconds later.
            Tutorial3();

        }
        else if (Level == 4)
        {
            StartCoroutine(instructions());
            timer = 120f;
            StartLevel();
        }
        else if (Level == 5)
        {
            timer = 200f;
            StartCoroutine(instructions());
            StartLevel();
        }
        else if (Level == 6)
        {
            timer = 300f;
            StartCoroutine(instructions());
            StartLevel();
        }
        else if (Level == 7)
        {
            // Level 7 is a survival level. When this 60-second timer runs out, Update counts it as
            // a win, not a failure.
            timer = 60f;
            StartCoroutine(instructions());
            StartLevel();
        }
        else if (Level == 8)
        {
            timer = 130f;
            StartCoroutine(instructions());
            StartLevel();
        }

        else if (Level == 9)
        {
            timer = 100f;
            StartCoroutine(instructions());
            StartLevel();
        }
        else if (Level == 10)
        {
            timer = 180f;
            StartCoroutine(instructions());
            StartLevel();
        }



    }

    /// <summary>
    /// Each of Add1 to Add5 waits 1.5 s of scaled time, then shows one interstitial from a
    /// first-choice ad network, or from a second one if the first has nothing ready. They differ
    /// only in which two networks they try and in what order.
    /// </summary>
    IEnumerator Add1()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                }
            }
        }
    }

    IEnumerator Add2()
    {
        print("Add1");
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
                else if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.Show();
                }
            }
        }
    }

    IEnumerator Add3()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                }
                else if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
            }
        }
    }

    IEnumerator Add4()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.Show();
                }
                else if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
            }
        }
    }

    IEnumerator Add5()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame in this order: pause key, the ad for a win, camera drift, the damage and
    /// win sequences, then the countdown and its time-out check. The ad choice must come before the
    /// win block because that block clears win.
    /// </summary>
    void Update()
    {
        // Back pauses once per press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (!Application.isEditor)
                {
                    if (Heyzap.HZInterstitialAd.IsAvailable())
                    {
                        Heyzap.HZInterstitialAd.Show();
                    }
                    else if (admob.Admob.Instance().isInterstitialReady())
                    {
                        admob.Admob.Instance().showInterstitial();

                    }

                }



            }


            pauseMenu();
        }

        // Levels 1 to 5 use Add1 to Add5, and levels 6 to 10 repeat the same order.
        if (Level == 1)
        {
            if (win)
            {
                StartCoroutine(Add1());
            }
        }

        else if (Level == 2)
        {
            if (win)
            {
                StartCoroutine(Add2());
            }


        }

        else if (Level == 3)
        {
            if (win)
            {
                StartCoroutine(Add3());
            }
        }
        else if (Level == 4)
        {
            if (win)
            {
                StartCoroutine(Add4());
            }

        }
        else if (Level == 5)
        {
            if (win)
            {
                StartCoroutine(Add5());
            }

        }
        else if (Level == 6)
        {
            if (win)
            {
                StartCoroutine(Add1());
            }

        }
        else if (Level == 7)
        {
            if (win)
            {
                StartCoroutine(Add2());
            }

        }
        else if (Level == 8)
        {
            if (win)
            {
                StartCoroutine(Add3());
            }

        }
        else if (Level == 9)
        {
            if (win)
            {
                StartCoroutine(Add4());
            }

        }
        else if (Level == 10)
        {
            if (win)
            {
                StartCoroutine(Add5());
            }

        }
        // Each scaled second adds 3 to height, 5 to Angle and 1 to distance. When timeScale is 0,
        // deltaTime is 0, so the drift stops while the game is frozen.
        if (waterSuccess)
        {
            MainCamera.GetComponent<VehicleCamera>().height += Time.deltaTime * 3;
            MainCamera.GetComponent<VehicleCamera>().Angle += Time.deltaTime * 5;
            MainCamera.GetComponent<VehicleCamera>().distance += Time.deltaTime * 1;

        }
        // Cleared at once so this block and damageWait run once for each hit. damageWait also
        // clears it.
        if (!win && damage)
        {
            infoBtn.SetActive(false);

            LeaveCarbtn.SetActive(false);
            MainCamera.GetComponent<VehicleCamera>().enabled = false;

            RunFastBtn.SetActive(false);
            JoyStick.SetActive(false);
            map.SetActive(false);
            Character.GetComponent<Person>().anim.SetBool("walk", false);
            Character.GetComponent<Person>().anim.SetBool("run", false);
            Character.GetComponent<Person>().anim.SetBool("idle", true);
            MainCamera.GetComponent<SuccessCamera>().enabled = true;
            StartCoroutine(damageWait());
            damage = false;
        }

        // Hides every on-screen control, slows time to half speed and hands the view to
        // SuccessCamera. wait() then adds the score and shows the win panel.
        if (win)
        {

            stopTime = true;
            infoBtn.SetActive(false);
            LeaveCarbtn.SetActive(false);

            if (!waterSuccess)
            {
                Time.timeScale = 0.5f;
                MainCamera.GetComponent<VehicleCamera>().enabled = false;
            }

            RunFastBtn.SetActive(false);
            JoyStick.SetActive(false);
            map.SetActive(false);
            MainCamera.GetComponent<SuccessCamera>().enabled = true;

            pauseButton.gameObject.SetActive(false);
            ScoreBar.SetActive(false);
            refreshBtn.SetActive(false);
            timerBackImage.SetActive(false);
            rccCanvas.enabled = false;
            ControlsButton.SetActive(false);
            map.SetActive(false);

            StartCoroutine(wait());
            win = false;
        }


        // While B is held, levelUp is set to true on every frame.
        if (Input.GetKey(KeyCode.B))
        {

            levelUp = true;

        }

        // The countdown uses scaled time, so it stops while timeScale is 0 and runs at half speed
        // during slow motion.
        if (timer > 0 && !stopTime)
        {
            timer -= Time.deltaTime;
        }

        // Label is mm:ss with a leading "0". For example, 125.4 s shows "02:05". Seconds are
        // floored, so 59.6 s shows "00:59". Ten minutes or more would show three digits, such as
        // "010".
        var minutes = Mathf.Floor(timer / 60);
        var seconds = timer % 60;

        timeLeft.text = "0" + minutes + ":" + Mathf.FloorToInt(seconds).ToString("D2");


        //---------if game is not win----
        if (!win)
        {
            // The label shows 00:00 from the moment timer drops below 1, so the level ends about
            // half a second of play after the label first reads 00:00.
            if (timer <= 0.5f)
            {
                // Setting timer back to 1 moves it above the 0.5 threshold, so this branch does
                // not fire again on the next frames.
                timer = 1;
                print(Level + "is not win");
                MainCamera.GetComponent<VehicleCamera>().enabled = false;
                MainCamera.GetComponent<SuccessCamera>().enabled = true;
                //----camera change-----
                if (Level != 7)
                {
                    carloose = true;
                    timeUpImage.gameObject.SetActive(true);
                    StartCoroutine(timeroverwait());
                }
                else
                {
                    win = true;
                }
                Time.timeScale = 0.5f;

                pauseButton.gameObject.SetActive(false);
                refreshBtn.SetActive(false);
                timerBackImage.gameObject.SetActive(false);
                rccCanvas.enabled = false;
            }
        }

    }

    /// <summary>
    /// Shows the pause panel and freezes time, and resumeGame undoes it. This method also tries an
    /// interstitial, so pressing Escape makes two ad attempts, one in Update and one here.
    /// </summary>
    public void pauseMenu()
    {
        ButtonClick();
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.Show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();

                }

            }

        }
        // With timeScale at 0, every WaitForSeconds coroutine in this class also stalls until play
        // resumes.
        Time.timeScale = 0;

        infoBtn.SetActive(false);

        RunFastBtn.SetActive(false);
        JoyStick.SetActive(false);
        pauseImage.gameObject.SetActive(true);
        pauseButton.gameObject.SetActive(false);
        rccCanvas.enabled = false;
        refreshBtn.SetActive(false);
        map.SetActive(false);
        timerBackImage.gameObject.SetActive(false);

        ControlsButton.SetActive(false);
    }

    /// <summary>
    /// An active character means the player is on foot, so the joystick and run button come back.
    /// Otherwise the player is driving and the vehicle canvas comes back. The controls and
    /// reposition buttons appear only when the player is driving.
    /// </summary>
    public void resumeGame()
    {
        ButtonClick();
        if (Character.gameObject.activeSelf)
        {
            JoyStick.SetActive(true);
            RunFastBtn.SetActive(true);
        }

        else
        {
            rccCanvas.enabled = true;
        }
        infoBtn.SetActive(true);
        Time.timeScale = 1;
        pauseImage.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(true);

        if (Character.activeSelf)
        {
            ControlsButton.SetActive(false);
            refreshBtn.SetActive(false);
        }

        else
        {
            ControlsButton.SetActive(true);
            refreshBtn.SetActive(true);
        }

        map.SetActive(true);
        timerBackImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reloads MainScene. failCounter is static and is not reset here, so after a first failure and
    /// a restart, the next failure shows the skip panel.
    /// </summary>
    public void restart()
    {
        ButtonClick();
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
                else if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.Show();
                }
            }
        }
        D_light = true;
        Application.LoadLevel("MainScene");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Loads MainMenu, tries an interstitial, removes the top banner and clears crazylevel.
    /// </summary>
    public void Home()
    {
        ButtonClick();
        Application.LoadLevel("MainMenu");
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();

        }

        admob.Admob.Instance().removeBanner("defaultBanner");
        crazylevel = false;
    }

    /// <summary>
    /// Progress is recorded only below level 10, by passing the Quest key and Level - 1 to
    /// CLProgress.updateLevel. At level 10 the Loading scene still loads, but nothing is recorded.
    /// failCounter goes back to 1, so the next level again offers one retry before a skip.
    /// </summary>
    public void nextLevel()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        ButtonClick();
        failCounter = 1;
        if (Level < 10)
        {
            var progressScript = GetComponent<CLProgress>(); //... fetch the component from the object
            progressScript.updateLevel("Quest", Level - 1);
        }



        crazylevel = true;

        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Closes the popup opened by instructions() and resumes play. It shows the on-foot controls,
    /// shows the driving buttons only if the character is hidden, and sets timeScale back to 1.
    /// </summary>
    public void startOk()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        ButtonClick();
        map.SetActive(true);
        JoyStick.SetActive(true);
        infoBtn.SetActive(true);

        RunFastBtn.SetActive(true);

        pauseButton.gameObject.SetActive(true);
        timerBackImage.SetActive(true);
        if (!Character.activeSelf)
        {
            ControlsButton.SetActive(true);
            refreshBtn.SetActive(true);
        }
        else
        {
            ControlsButton.SetActive(false);
            refreshBtn.SetActive(false);
        }
        info.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Waits 2 scaled seconds, shows the goal text for the current level, then freezes time until
    /// startOk. A level outside 1 to 10 gets the panel with whatever text it already held.
    /// </summary>
    IEnumerator instructions()
    {
        yield return new WaitForSeconds(2f);
        info.gameObject.SetActive(true);
        instructionOne.gameObject.SetActive(true);
        if (Level == 1)
        {
            instructionText.text = "Go to the Bathroom, and then take the breakfast";
        }
        else if (Level == 2)
        {
            instructionText.text = "Go to the TV room and wait for the School Bus...";
        }
        else if (Level == 3)
        {
            instructionText.text = "You are at School, Find Your Classroom and take your Seat...";
        }
        else if (Level == 4)
        {
            instructionText.text = "Take your book from the 2nd floor and come back to class...";
        }
        else if (Level == 5)
        {
            instructionText.text = "Break time, its time for race at break with friends...";
        }
        else if (Level == 6)
        {
            instructionText.text = "Find the student who have stolen your book and take it back...";
        }
        else if (Level == 7)
        {
            instructionText.text = "You have bunked the class, servive the teachers range in given time...";
        }
        else if (Level == 8)
        {
            instructionText.text = "Teachers are finding you, go to the bus without being caught...";
        }
        else if (Level == 9)
        {
            instructionText.text = "You are at Home, take lunch, prepare test and go to sleep...";
        }
        else if (Level == 10)
        {
            instructionText.text = "Today is your test in class, best of luck...";
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// Shows shorter goal texts on a separate panel and also freezes time. InfoOk closes the panel
    /// and sets timeScale back to 1.
    /// </summary>
    public void Info()
    {
        info.gameObject.SetActive(true);
        InfoInstruction.gameObject.SetActive(true);
        if (Level == 1)
        {
            InfoText.text = "Go to the Bathroom, and then take the breakfast";
        }
        else if (Level == 2)
        {
            InfoText.text = "Go to the TV room and wait for the Bus...";
        }
        else if (Level == 3)
        {
            InfoText.text = "Find Your Classroom and take your Seat...";
        }
        else if (Level == 4)
        {
            InfoText.text = "Take your book from the 2nd floor and come back to class...";
        }
        else if (Level == 5)
        {
            InfoText.text = "Win the race against Your friends...";
        }
        else if (Level == 6)
        {
            InfoText.text = "Find the student who have stolen your book and take it back...";
        }
        else if (Level == 7)
        {
            InfoText.text = "servive the teachers range in given time...";
        }
        else if (Level == 8)
        {
            InfoText.text = "Go to the bus without being caught by teachers...";
        }
        else if (Level == 9)
        {
            InfoText.text = "Take lunch, prepare test and go to sleep...";
        }
        else if (Level == 10)
        {
            InfoText.text = "Today is your test in class, best of luck...";
        }
        Time.timeScale = 0;
    }
    public void InfoOk()
    {
        InfoInstruction.gameObject.SetActive(false);
        info.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void guiOff()
    {
        rccCanvas.enabled = false;
        timerBackImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// MainCamOn starts this at the same moment as instructions(). Because instructions() freezes
    /// time after 2 s, the other 4 s of this wait pass only after the player resumes.
    /// </summary>
    IEnumerator ratelevelthree()
    {
        yield return new WaitForSeconds(6);
        rateUsPopup.gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    public void rateUs()
    {
        ButtonClick();
        Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
        rateUsPopup.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    public void noRate()
    {
        ButtonClick();
        rateUsPopup.gameObject.SetActive(false);
        Time.timeScale = 1;

    }

    /// <summary>
    /// Runs after a win. Update has set timeScale to 0.5, so each wait lasts twice as long in real
    /// time, and the 2 s wait takes about 4 real seconds. Example: a saved total of 1000 becomes
    /// 1500 and is written to TotalScore before the win panel appears.
    /// </summary>
    private IEnumerator wait()
    {
        win = false;
        yield return new WaitForSeconds(2f);
        UpdateScore(SuccessScore);
        PlayerPrefs.SetInt("TotalScore", ScorePoints);
        winGameImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // Freezing here holds the scene still behind the win panel until nextLevel or HomeSuccess
        // leaves it.
        Time.timeScale = 0f;

        // Winning level 3 saves a flag under car1, and winning level 6 saves one under car2.
        if (Level == 3)
        {
            PlayerPrefs.SetInt("car1", 1);
        }
        else if (Level == 6)
        {
            PlayerPrefs.SetInt("car2", 1);
        }
    }

    /// <summary>
    /// Lose sequence for a hit. It hides the HUD at once and switches the character to crying after
    /// 1 s. After 3 more seconds it shows the retry panel on a first failure or the skip panel
    /// after that, then freezes time.
    /// </summary>
    private IEnumerator damageWait()
    {
        youLoose.SetActive(true);
        refreshBtn.SetActive(false);
        pauseButton.gameObject.SetActive(false);
        ScoreBar.SetActive(false);
        timerBackImage.SetActive(false);
        rccCanvas.enabled = false;
        ControlsButton.SetActive(false);

        yield return new WaitForSeconds(1f);
        Character.GetComponent<Person>().anim.SetBool("idle", false);
        Character.GetComponent<Person>().anim.SetBool("cry", true);

        yield return new WaitForSeconds(3f);


        if (failCounter >= 2)
        {
            skipLevel2.SetActive(true);
        }
        else
        {
            carDamageBackground.gameObject.SetActive(true);
            failCounter++;
        }


        damage = false;
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Leaves the time-up image on screen for 2 scaled seconds, about 4 real seconds at half speed,
    /// before FailCount shows a panel.
    /// </summary>
    IEnumerator timeroverwait()
    {
        yield return new WaitForSeconds(2f);
        rccCanvas.enabled = false;
        FailCount();
    }

    /// <summary>
    /// Uses the same counting rule as damageWait, but with the time-up panels. Example: with
    /// failCounter at 1, timesupBackground shows and the counter becomes 2, and the next time-out
    /// shows SkipLevel.
    /// </summary>
    public void FailCount()
    {

        if (failCounter >= 2)
        {
            SkipLevel.SetActive(true);
        }
        else
        {
            timesupBackground.gameObject.SetActive(true);
            failCounter++;
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// After 4 s, shows the level 3 tutorial card or, on other levels, the start alert, then
    /// freezes time. startButton closes either one.
    /// </summary>
    IEnumerator maincamOn()
    {
        yield return new WaitForSeconds(4);
        if (Level == 3)
        {
            L3tutorial.SetActive(true);
        }
        else
        {
            startAlert.SetActive(true);
        }
        Time.timeScale = 0;
    }


    /// <summary>
    /// Closes both alerts and brings back normal time, the vehicle canvas and the timer.
    /// </summary>
    public void startButton()
    {
        startAlert.SetActive(false);
        L3tutorial.SetActive(false);
        Time.timeScale = 1;
        cameraAction.SetActive(false);
        rccCanvas.enabled = true;
        timerBackImage.gameObject.SetActive(true);



    }

    public void ShowScore()
    {
        ScoreText.text = TotalScore.ToString();
    }
    /// <summary>
    /// Adds to the static total and copies it into ScorePoints and the label. Saving it is left to
    /// the caller, wait().
    /// </summary>
    public void UpdateScore(int scr)
    {

        TotalScore += scr;
        ScorePoints = TotalScore;
        ScoreText.text = TotalScore.ToString();
    }


    /// <summary>
    /// Turning down a skip returns to the retry panel for the same kind of failure. If the time-up
    /// skip panel is open, the time-up panel comes back. Otherwise the damage panel does.
    /// </summary>
    public void NoSkip()
    {
        ButtonClick();
        if (SkipLevel.activeSelf)
        {
            SkipLevel.SetActive(false);
            timesupBackground.SetActive(true);

        }
        else
        {
            skipLevel2.SetActive(false);
            carDamageBackground.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the level 1 tutorial chain. Each step freezes time and waits for a button whose
    /// handler shows the next card, in this order: text1, text2 with TextTwo, text3 with textThree,
    /// text4, text5, then tutorialEnd.
    /// </summary>
    public void Tutorial()
    {
        TutorialPanel.SetActive(true);
        StartCoroutine(text1());

    }

    /// <summary>
    /// The button appears only after time is frozen, so the card stays over a still scene.
    /// </summary>
    IEnumerator text1()
    {
        yield return new WaitForSeconds(2);
        Tutorialtxt1.SetActive(true);
        yield return new WaitForSeconds(2);
        Time.timeScale = 0;
        tutorialBtn.SetActive(true);
    }


    /// <summary>
    /// timeScale goes back to 1 before ImageFade and TextTwo because the fade steps by
    /// Time.deltaTime and the waits use scaled time, and both stop at 0. The character stays hidden
    /// while the tutorial camera moves between the dummy figures.
    /// </summary>
    public void text2()
    {
        ButtonClick();
        Character.SetActive(false);
        Tutorialtxt1.SetActive(false);
        Time.timeScale = 1;
        ImageFade();
        StartCoroutine(TextTwo());
    }



    /// <summary>
    /// After 1 s, moves the tutorial camera to actObj. Play then runs 2 s at full speed and 1
    /// scaled second (2 real seconds) at half speed before freezing on the second card.
    /// </summary>
    IEnumerator TextTwo()
    {
        yield return new WaitForSeconds(1);
        cameraAction.transform.position = actObj.transform.position;
        cameraAction.transform.rotation = actObj.transform.rotation;
        yield return new WaitForSeconds(2);
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        Tutorialtxt2.SetActive(true);
        ControlsButton.SetActive(false);
    }


    public void text3()
    {
        ButtonClick();
        Time.timeScale = 1;
        ImageFade();
        StartCoroutine(textThree());
        Tutorialtxt3.SetActive(true);
        Tutorialtxt2.SetActive(false);
        timerBackImage.SetActive(true);
    }

    /// <summary>
    /// While the fade covers the screen, swaps the first dummy for the second and moves the camera
    /// to actObj2, then freezes one second later.
    /// </summary>
    IEnumerator textThree()
    {
        yield return new WaitForSeconds(1);
        dumyPerson.SetActive(false);
        dumyPerson2.SetActive(true);
        cameraAction.transform.position = actObj2.transform.position;
        cameraAction.transform.rotation = actObj2.transform.rotation;
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;

    }


    /// <summary>
    /// timeScale is not changed here, so play stays frozen from textThree while the cards advance.
    /// </summary>
    public void text4()
    {
        ButtonClick();

        Tutorialtxt4.SetActive(true);
        Tutorialtxt3.SetActive(false);
        timerBackImage.SetActive(false);
    }

    /// <summary>
    /// Shows the joystick next to the fifth card while time is still frozen.
    /// </summary>
    public void text5()
    {
        ButtonClick();

        Tutorialtxt5.SetActive(true);
        Tutorialtxt4.SetActive(false);
        JoyStick.SetActive(true);
    }


    /// <summary>
    /// Unfreezes, fades, and starts End_T and instructions() together. End_T brings back the real
    /// character and main camera after 1 s, and instructions() opens the goal popup at 2 s.
    /// </summary>
    public void tutorialEnd()
    {

        ButtonClick();
        Tutorialtxt5.SetActive(false);
        TutorialPanel.SetActive(false);
        ScoreBar.SetActive(false);
        JoyStick.SetActive(false);
        dumyPerson.SetActive(false);


        Time.timeScale = 1;
        ImageFade();
        StartCoroutine(End_T());
        StartCoroutine(instructions());
    }


    IEnumerator End_T()
    {
        yield return new WaitForSeconds(1f);

        cameraAction.SetActive(false);
        dumyPerson2.SetActive(false);
        Character.SetActive(true);
        MainCamera.SetActive(true);
    }



    public void CloseSetting()
    {

        ButtonClick();
        settingPanel.SetActive(false);
        CamPopUp.SetActive(false);
        ControlsPopUp.SetActive(false);
        Time.timeScale = 1;

    }

    public void OpenCam()
    {
        ButtonClick();
        CamPopUp.SetActive(true);
    }

    public void OpenCar()
    {
        ButtonClick();
        ControlsPopUp.SetActive(true);
    }

    /// <summary>
    /// The camera presets change only VehicleCamera fields. NearCam and farCam set distance alone,
    /// so height and Angle keep their last values, including any drift added while waterSuccess was
    /// true.
    /// </summary>
    public void NearCam()
    {
        ButtonClick();
        MainCamera.GetComponent<VehicleCamera>().distance = 1.11f;
        CamPopUp.SetActive(false);
    }

    public void NormalCam()
    {

        ButtonClick();
        MainCamera.GetComponent<VehicleCamera>().distance = 10;
        MainCamera.GetComponent<VehicleCamera>().height = 2;
        MainCamera.GetComponent<VehicleCamera>().Angle = 20;
        CamPopUp.SetActive(false);
    }

    public void farCam()
    {

        ButtonClick();
        MainCamera.GetComponent<VehicleCamera>().distance = 8;
        CamPopUp.SetActive(false);
    }

    /// <summary>
    /// Places the character on this level's marker, LevelPositions[Level - 1], points the follow
    /// camera at it and turns the main camera on.
    /// </summary>
    public void StartLevel()
    {
        Character.transform.position = LevelPositions[Level - 1].transform.position;
        Character.transform.rotation = LevelPositions[Level - 1].transform.rotation;
        MainCamera.GetComponent<VehicleCamera>().target = Character.transform;
        MainCamera.SetActive(true);
    }

    public void ButtonClick()
    {
        // Needs an AudioSource on this object. PlayOneShot plays the click at 0.7 volume without
        // stopping other sounds on that source.
        GetComponent<AudioSource>().PlayOneShot(click, 0.7f);

    }

    /// <summary>
    /// Moves the car picked by gameplay.count back to the refresh marker's position and rotation.
    /// </summary>
    public void refreshPos()
    {
        playerCar[gameplay.count].transform.position = refresh.transform.position;
        playerCar[gameplay.count].transform.rotation = refresh.transform.rotation;
    }


    /// <summary>
    /// After 1.5 s, brings back the on-foot character with the joystick and sets CharacterTarget.
    /// </summary>
    IEnumerator CharacterOn()
    {

        yield return new WaitForSeconds(1.5f);

        Character.SetActive(true);
        JoyStick.SetActive(true);
        CharacterTarget = true;
    }

    public void TutorialTwo()
    {
        tutorial2.SetActive(true);
        StartCoroutine(T2_Button());
    }

    /// <summary>
    /// On level 2, closing this tutorial shows the stand button, which SitButton does not show on
    /// that level.
    /// </summary>
    public void TutorialTwo_End()
    {
        tutorial2.SetActive(false);
        Time.timeScale = 1;
        if (Level == 2)
        {
            standButton.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the close button after 2 s and freezes time until TutorialTwo_End runs.
    /// </summary>
    IEnumerator T2_Button()
    {
        yield return new WaitForSeconds(2);
        tutorialbtn2.SetActive(true);
        Time.timeScale = 0;

    }

    /// <summary>
    /// Level 6 uses the downPick animation and turns on the first child of the level root's first
    /// child. Other levels use pick. JoyStickOn finishes the pick after 1 s.
    /// </summary>
    public void PickBook()
    {
        Character.GetComponent<Person>().anim.SetBool("idle", false);
        if (Level == 6)
        {
            Character.GetComponent<Person>().anim.SetBool("downPick", true);
        }
        else
        {
            Character.GetComponent<Person>().anim.SetBool("pick", true);
        }

        StartCoroutine(JoyStickOn());
        PickBtn.SetActive(false);
        if (Level == 6)
        {
            levels[Level - 1].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clears both pick flags so whichever animation ran ends, destroys the Person's temp object
    /// and shows ChildBook.
    /// </summary>
    IEnumerator JoyStickOn()
    {
        yield return new WaitForSeconds(1);
        JoyStick.SetActive(true);
        RunFastBtn.SetActive(true);
        Destroy(Character.GetComponent<Person>().temp);
        ChildBook.SetActive(true);
        Character.GetComponent<Person>().anim.SetBool("downPick", false);
        Character.GetComponent<Person>().anim.SetBool("pick", false);
        Character.GetComponent<Person>().anim.SetBool("idle", true);
    }

    public void ImageFade()
    {
        StartCoroutine(CutSceneStarted());
    }

    /// <summary>
    /// Fades the overlay in by 4 alpha per scaled second, about 0.25 s. ImageUnFade then holds it
    /// for 1 s and fades it out at the same rate. text2, text3 and tutorialEnd set timeScale to 1
    /// first, because at 0 deltaTime is 0 and the loop would not advance.
    /// </summary>
    IEnumerator CutSceneStarted()
    {
        yield return null;
        f_image.gameObject.SetActive(true);
        f_image.enabled = true;
        CanvasGroup Canvas = f_image.GetComponent<CanvasGroup>();
        Canvas.alpha = 0;
        while (Canvas.alpha < 1)
        {
            Canvas.alpha += Time.deltaTime * 4f;
            yield return new WaitForSeconds(.01f);
        }
        StartCoroutine(ImageUnFade());
    }

    IEnumerator ImageUnFade()
    {
        yield return new WaitForSeconds(1);
        CanvasGroup Canvas = f_image.GetComponent<CanvasGroup>();
        Canvas.alpha = 1;
        print(Canvas.alpha);

        while (Canvas.alpha > 0)
        {
            Canvas.alpha -= Time.deltaTime * 4f;
            yield return new WaitForSeconds(.01f);
        }
        f_image.enabled = false;
        f_image.gameObject.SetActive(false);
    }


    /// <summary>
    /// Turns on the Bus2 script of L2_Bus on every level and fades on level 9. It shows the stand
    /// button after 2 s on every level except 2, where TutorialTwo_End shows it.
    /// </summary>
    public void SitButton()
    {
        Character.GetComponent<Person>().anim.SetBool("idle", false);
        Character.GetComponent<Person>().anim.SetBool("sit", true);
        sitButton.SetActive(false);
        if (Level == 9)
        {
            ImageFade();
        }
        L2_Bus.GetComponent<Bus2>().enabled = true;

        if (Level != 2)
        {
            StartCoroutine(cutTimeOver());
        }
    }

    IEnumerator cutTimeOver()
    {
        yield return new WaitForSeconds(2);
        standButton.SetActive(true);
    }

    /// <summary>
    /// Gives control back to the on-foot player. The follow camera targets the character, the
    /// cutscene camera turns off, and the joystick and run button come back.
    /// </summary>
    public void stand()
    {
        Character.GetComponent<Person>().anim.SetBool("sit", false);
        Character.GetComponent<Person>().anim.SetBool("idle", true);

        MainCamera.SetActive(true);
        MainCamera.GetComponent<VehicleCamera>().target = Character.transform;
        cameraAction.SetActive(false);
        standButton.SetActive(false);
        JoyStick.SetActive(true);

        RunFastBtn.SetActive(true);
    }


    public void Tutorial3()
    {
        MainCamera.SetActive(false);
        CutCamera3.SetActive(true);
        StartCoroutine(MainCamOn());
    }

    /// <summary>
    /// After the 8 s cutscene, shows the kids and turns on splineMove for the first three children,
    /// so L3_kids needs at least three. It then places the character and starts the goal and rating
    /// popups.
    /// </summary>
    IEnumerator MainCamOn()
    {

        yield return new WaitForSeconds(8);
        CutCamera3.SetActive(false);

        L3_kids.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            L3_kids.transform.GetChild(i).GetComponent<SWS.splineMove>().enabled = true;
        }
        StartLevel();
        StartCoroutine(instructions());

        StartCoroutine(ratelevelthree());
    }

    /// <summary>
    /// Starts the kids' race by setting kidsRace and bringing back the on-foot controls.
    /// </summary>
    public void LetsRace()
    {
        kidsRace = true;
        JoyStick.SetActive(true);
        RunFastBtn.SetActive(true);
        raceBtn.SetActive(false);
    }



    /// <summary>
    /// Depends on the level root's child order. Child 2 holds the other kid whose animator gets the
    /// hurt flag, and hitReact turns on child 1 after 1.5 s.
    /// </summary>
    public void hitKid()
    {
        Character.GetComponent<Person>().anim.SetBool("idle", false);
        Character.GetComponent<Person>().anim.SetBool("hit", true);
        levels[Level - 1].transform.GetChild(2).GetComponent<otherKids>().anim.SetBool("hurt", true);
        hitButton.SetActive(false);
        StartCoroutine(hitReact());
    }

    IEnumerator hitReact()
    {
        yield return new WaitForSeconds(1.5f);
        Character.GetComponent<Person>().anim.SetBool("hit", false);
        Character.GetComponent<Person>().anim.SetBool("idle", true);
        levels[Level - 1].transform.GetChild(1).gameObject.SetActive(true);
    }


    /// <summary>
    /// These house and school handlers only switch their object on or off.
    /// </summary>
    public void HouseOff()
    {
        house.SetActive(false);
    }
    public void HouseOn()
    {
        house.SetActive(true);
    }
    public void HouseInsideOff()
    {
        houseInside.SetActive(false);
    }
    public void HouseInsideOn()
    {
        houseInside.SetActive(true);
    }

    public void SchoolOff()
    {
        School.SetActive(false);
    }
    public void SchoolOn()
    {
        School.SetActive(true);
    }
    /// <summary>
    /// After 3 s, WashWait ends the wash animation, hides the wash button and brings back the
    /// controls.
    /// </summary>
    public void WashHands()
    {
        Character.GetComponent<Person>().anim.SetBool("idle", false);
        Character.GetComponent<Person>().anim.SetBool("wash", true);
        StartCoroutine(WashWait());
    }
    IEnumerator WashWait()
    {
        yield return new WaitForSeconds(3);
        Character.GetComponent<Person>().anim.SetBool("wash", false);
        Character.GetComponent<Person>().anim.SetBool("idle", true);
        washBtn.SetActive(false);
        JoyStick.SetActive(true);
        RunFastBtn.SetActive(true);
    }

    public void watchVideo()
    {
        // Uses the watchvideo component on this same object.
        GetComponent<watchvideo>().watchVideo();
    }
    /// <summary>
    /// Records progress the same way nextLevel does, then loads MainMenu.
    /// </summary>
    public void HomeSuccess()
    {
        if (Level < 10)
        {
            var progressScript = GetComponent<CLProgress>(); //... fetch the component from the object
            progressScript.updateLevel("Quest", Level - 1);
        }
        crazylevel = true;

        Application.LoadLevel("MainMenu");

    }



    public void BusComing()
    {
        NewCam.SetActive(true);
        StartCoroutine(WaitNew());
    }

    /// <summary>
    /// Starts the fade after 5 s. One second later, while the overlay is fully opaque, the bus
    /// camera and the level root's child 5 are hidden. On the first visit the tutorial starts and
    /// tutorialSeen is set, so later restarts in the session skip it.
    /// </summary>
    IEnumerator WaitNew()
    {
        yield return new WaitForSeconds(5);
        ImageFade();
        yield return new WaitForSeconds(1);
        NewCam.SetActive(false);
        levels[Level - 1].transform.GetChild(5).transform.gameObject.SetActive(false);
        if (!tutorialSeen)
        {
            Tutorial();
            cameraAction.SetActive(true);
            MainCamera.SetActive(false);
            tutorialSeen = true;
        }
        else
        {


            MainCamera.SetActive(true);
            cameraAction.SetActive(false);
            dumyPerson.SetActive(false);
            dumyPerson2.SetActive(false);
            StartCoroutine(instructions());
        }
    }
    /// <summary>
    /// Switches between running (speed.y 4) and walking (speed.y 2) on the joystick. Run stores
    /// which of the two is active.
    /// </summary>
    public void RunFast()
    {
        if (!Run)
        {
            Run = true;
            JoyStick.GetComponent<EasyJoystick>().speed.y = 4;

        }
        else
        {
            Run = false;
            JoyStick.GetComponent<EasyJoystick>().speed.y = 2;
        }
    }
}
