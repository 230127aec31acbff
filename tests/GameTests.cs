/*
 * Drives the whole game through the text player and checks it end to end. Play starts from
 * Engine.Reset and scene 0, and Then feeds more commands to the same session; both capture only
 * what their own call printed by swapping Console's writer. Shown, TextOf and Heading read the
 * scene through GameObject.Find, so they see only objects that are active in their hierarchy and
 * not destroyed. Saved values, time scale and the loaded scene carry from one call into the next
 * Then, and some tests set PlayerPrefs or call Engine.Load between calls to reach a screen
 * quickly.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test types a session into the player from a fresh start, as a user would, and reads what
/// it printed and the scene that it left.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The player reads one command a line, so one string can carry several; the closing wait 1
    /// runs 32 frames of 1/32 s, which is enough for the Loading scene to hand over to scene 2.
    /// </summary>
    private const string Level1 = "playPressed\nNextButtonPressed\nmodeSelected 2\nlevelSelected 1\nwait 1";

    /// <summary>
    /// Run resets kept objects, saved values, time scale and the quit flag, so each test begins at
    /// a fresh scene 0 whatever the last test left.
    /// </summary>
    private static string Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Main.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    // Goes on with the same session.
    private static string Then(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Play rather than Run: no reset and no reload, so the current scene and saved values go
        // on from the last call.
        Main.Play(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    /// <summary>
    /// Find skips inactive objects and the bool conversion turns null into false, so this is true
    /// only for an object visible now.
    /// </summary>
    private static bool Shown(string name)
    {
        return GameObject.Find(name);
    }

    private static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    private static float Heading(string name)
    {
        return GameObject.Find(name).transform.rotation.eulerAngles.y;
    }

    [Fact]
    public void PlayOpensTheVehicleSelectAtTheFirstCar()
    {
        string output = Play("playPressed", "wait 0.1");
        Assert.True(Shown("SelectVehicle") && Shown("Car1") && Shown("NextArrow"));
        Assert.False(Shown("MainMenu") || Shown("PreviousArrow"));
        Assert.Contains("CrossPromotion: hideCPIcon", output);
        Assert.Contains("AdsInappManager: showInterstitialAd", output);
    }

    [Fact]
    public void ArrowsStepTheCarsHideAtTheEndsAndShowTheLocks()
    {
        // A button command calls the first active component that declares the method, so a hidden
        // arrow does not stop NextArrowPressed from reaching the menu.
        Play("playPressed", "NextArrowPressed");
        Assert.True(Shown("Car2") && Shown("PreviousArrow") && Shown("LockedText"));
        Assert.False(Shown("Car1") || Shown("SelectButton"));
        // From Car2, 13 presses reach Car15; after this run the last car must be shown and its
        // next arrow hidden.
        Then("NextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed\nNextArrowPressed");
        Assert.True(Shown("Car15"));
        Assert.False(Shown("NextArrow"));
        Then("playPressed");
        Assert.True(Shown("Car1") && Shown("NextArrow") && Shown("SelectButton"));
        Assert.False(Shown("PreviousArrow") || Shown("LockedText"));
    }

    [Fact]
    public void NextButtonStoresTheCarAndOpensModeSelectAndBackGoesBack()
    {
        Play("playPressed", "NextArrowPressed", "NextButtonPressed");
        // Car2 is stored as 1, a zero-based index.
        Assert.Equal(1, PlayerPrefs.GetInt("vehicleSelected"));
        Assert.True(Shown("SelectMode"));
        Assert.False(Shown("SelectVehicle") || Shown("Cars"));
        Then("modeBackButtonPressed");
        Assert.True(Shown("SelectVehicle") && Shown("Car2"));
        Assert.False(Shown("SelectMode"));
        Assert.Contains("CrossPromotion: showCPIcon", Then("BackButtonPressed"));
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("SelectVehicle"));
    }

    [Fact]
    public void FreeDriveStartsLevel1WithTheCarAtItsSpawnPoint()
    {
        string output = Play("playPressed", "NextButtonPressed", "modeSelected 1", "wait 1");
        Assert.Contains("scene 1\nscene 2\n", output);
        Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
        // Level_1 sits at x = 1000 × 1 with its SpawnPoint at local zero, so x = 1000 is the spawn
        // point; a clone made without a parent gets "(Clone)" added to its name.
        Assert.Equal(1000, GameObject.Find("Car1(Clone)").transform.position.x);
        Assert.Equal("Car1(Clone)", UnityEngine.Object.FindObjectOfType<RCCCarCamera>().playerCar.gameObject.name);
        Assert.False(Shown("Level_1") || Shown("Timer") || Shown("TimerContainer") || Shown("arrow_pointer"));
    }

    [Fact]
    public void LevelSelectShowsLocksAndStartsOnlyOpenLevels()
    {
        Play("playPressed", "NextButtonPressed", "modeSelected 2");
        // Find returns the first active match in creation order and Level1's lock is built first,
        // so finding Level2's means Level1's lock is hidden.
        Assert.Equal("Level2", GameObject.Find("LockContainer").transform.parent.gameObject.name);
        Then("levelSelected 2");
        Assert.Equal("LOCKED", TextOf("Heading"));
        Assert.True(Shown("OK"));
        Then("OKPressed");
        Assert.False(Shown("PopupCanvas"));
        Then("levelBackPressed");
        Assert.True(Shown("SelectMode"));
        Assert.False(Shown("SelectLevel"));
        // The level's own lock decides, whatever the car with that number.
        PlayerPrefs.SetInt("Level3Locked", 0);
        Assert.Contains("scene 1", Then("modeSelected 2", "levelSelected 3"));
    }

    [Fact]
    public void LevelStartCountsDownAndShowsOnlyTheFirstGate()
    {
        Play(Level1);
        Assert.Equal("02:00", TextOf("Timer"));
        Assert.True(Shown("Checkpoint1"));
        Assert.False(Shown("Checkpoint2") || Shown("FinalCheckpoint"));
        // The car stub never moves, so the arrow looks from the spawn at (1000, 0, 0) to
        // Checkpoint1 at (1050, 0, 50): atan2(50, 50) is 45 degrees.
        Assert.Equal(45, Heading("arrow_pointer"));
        Assert.Contains("GameLogic: playing start1", Then("wait 0.5"));
        Assert.True(Shown("StartIndicator1"));
        Assert.Contains("GameLogic: playing start2\nGameLogic: playing start3\nGameLogic: playing start4", Then("wait 4"));
        Assert.False(Shown("StartIndicator4"));
        Assert.Equal("01:59", TextOf("Timer"));
    }

    [Fact]
    public void EachGateShowsTheNextAndTheLastEndsTheLevel()
    {
        Play(Level1, "pass Checkpoint1");
        Assert.True(Shown("Checkpoint2"));
        Assert.False(Shown("Checkpoint1"));
        // Checkpoint2 at (1100, 0, 0) lies straight along x from the car: atan2(100, 0) is 90
        // degrees.
        Assert.Equal(90, Heading("arrow_pointer"));
        Then("pass Checkpoint2");
        // FinalCheckpoint at (1050, 0, -50) gives atan2(50, -50), 135 degrees.
        Assert.Equal(135, Heading("arrow_pointer"));
        // pass runs one frame, wait 1.9 runs 61 frames (60.8 rounded up) and wait 0.2 runs 7, so
        // the completed scene must load between about 1.94 and 2.16 s after the last gate, with
        // the car already disabled.
        Assert.DoesNotContain("scene 3", Then("pass FinalCheckpoint", "wait 1.9"));
        Assert.False(UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>().enabled);
        Assert.Contains("scene 3", Then("wait 0.2"));
    }

    [Fact]
    public void TheTimeLimitEndsATimedLevelOnly()
    {
        // 125.5 s covers the level's start and its two-minute limit; the car stops first and the
        // failed scene loads within the next second.
        Assert.DoesNotContain("scene 4", Play(Level1, "wait 125.5"));
        Assert.False(UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>().enabled);
        Assert.Contains("scene 4", Then("wait 1"));
        Assert.Equal("Your Time: 120", TextOf("TimeSpentText"));
        Play("playPressed", "NextButtonPressed", "modeSelected 1", "wait 10");
        Assert.Equal("02:00", UnityEngine.Object.FindObjectOfType<GameLogic>().text_timer.text);
    }

    [Fact]
    public void LevelCompletedUnlocksTheNextLevelAndCar()
    {
        Play(Level1, "pass Checkpoint1", "pass Checkpoint2", "pass FinalCheckpoint", "wait 2.1");
        Assert.Equal("Level 2 Unlocked", TextOf("LevelUnlockedText"));
        Assert.Equal("Car 2 Unlocked", TextOf("CarUnlockedText"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level2Locked") + PlayerPrefs.GetInt("car2Locked"));
        Assert.Contains("AdsInappManager: showMoreApps", Then("moreGamesClicked"));
        Assert.Contains("scene 1", Then("replayClicked"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
        Engine.Load(3);
        Assert.Contains("scene 1", Then("nextMissionClicked"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelSelected"));
        Engine.Load(3);
        // The icon line comes before scene 0 because the load waits for the end of the frame.
        Assert.Contains("CrossPromotion: showCPIcon\nscene 0", Then("mainMenuClicked"));
        Then("playPressed", "NextArrowPressed");
        Assert.True(Shown("SelectButton"));
    }

    [Fact]
    public void NextMissionStopsAtLevel15()
    {
        Play();
        PlayerPrefs.SetInt("levelSelected", 15);
        Engine.Load(3);
        Then("nextMissionClicked");
        Assert.Equal(15, PlayerPrefs.GetInt("levelSelected"));
    }

    [Fact]
    public void LevelFailedButtons()
    {
        Play();
        Engine.Load(4);
        Assert.Contains("AdsInappManager: showMoreApps", Then("moreGamesClicked"));
        Assert.Contains("scene 1\nscene 2", Then("replayClicked", "wait 0.1"));
        Engine.Load(4);
        Assert.Contains("CrossPromotion: showCPIcon\nscene 0", Then("mainMenuClicked"));
    }

    [Fact]
    public void PauseFreezesTimeAndEveryWayOutRestoresIt()
    {
        // A timeScale of 0 makes deltaTime 0, so the 96 frames of wait 3 add no game time and the
        // timer stays at 01:59.
        Play(Level1, "wait 5", "pauseClicked", "wait 3");
        Assert.True(Shown("PauseCanvas"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("01:59", TextOf("Timer"));
        Then("resumeClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseCanvas"));
        Then("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("scene 1", Then("replayClicked"));
        Assert.Equal(1, Time.timeScale);
        Then("wait 1", "key Escape", "mainMenuClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void CameraButtonCyclesTheViewsAndWraps()
    {
        Play(Level1, "cameraIconPressed");
        Assert.True(UnityEngine.Object.FindObjectOfType<RCCCarCamera>().isMovingCameraButtonPressed);
        Then("cameraIconRemoved", "changeCameraClicked");
        Assert.True(Shown("camera_2"));
        Assert.False(Shown("Main Camera"));
        Then("changeCameraClicked", "changeCameraClicked", "changeCameraClicked");
        Assert.True(Shown("camera_5"));
        Assert.False(Shown("camera_2") || Shown("camera_4"));
        // Four views, camera_2 to camera_5, then the fifth press wraps back to Main Camera.
        Then("changeCameraClicked");
        Assert.True(Shown("Main Camera"));
        Assert.False(Shown("camera_5"));
    }

    [Fact]
    public void EscapeOnTheMainMenuAsksToQuit()
    {
        Play("playPressed", "key Escape");
        Assert.False(Shown("PopupCanvas"));
        Play("key Escape");
        Assert.Equal("Alert", TextOf("Heading"));
        Assert.True(Shown("Yes") && Shown("No"));
        Assert.False(Shown("OK"));
        // Empty output means the player stopped before show: Application.Quit sets Engine.quit,
        // which the loop checks before reading each line.
        Assert.Equal("", Then("quiGame", "show"));
    }

    [Fact]
    public void OneMusicManagerPlaysAcrossScenesAndSteps()
    {
        Play(Level1);
        AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        Assert.Equal(0.42f, music.volume);
        Then("mainMenuClicked", "wait 0.1");
        // Scene 0 builds a MusicManager on every load, yet after the 4 frames of wait 0.1 only one
        // is left.
        Assert.Single(Engine.objects.FindAll(g => g.name == "MusicManager"));
        Assert.Equal(1, music.volume);
        // Exact output: each changeMusic prints one line and nothing else in those three frames,
        // with song1 after song3.
        Assert.Equal("MusicManager: playing song2\nMusicManager: playing song3\nMusicManager: playing song1\n", Then("changeMusic", "changeMusic", "changeMusic"));
        Then("pauseMusic", "wait 0.1");
        Assert.False(music.isPlaying);
        Then("resumeMusic", "wait 0.1");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ButtonsClickAndReachTheAdService()
    {
        Assert.Contains("SoundManager: playing click\nAdsInappManager: showRateUs\n", Play("RateUsPressed"));
        Assert.Contains("AdsInappManager: showMoreApps", Then("MoreGamesPressed"));
        Assert.Contains("AdsInappManager: ShowPrivacyPolicy", Then("PrivacyPolicyPressed"));
        Assert.Equal("nothing here has nextMissionClicked\n", Then("nextMissionClicked"));
    }

    [Fact]
    public void RewardVideoPaysOneHundredBucks()
    {
        Play("userCompletedChartboostVideo");
        Assert.Equal("You have earned 100 bucks", TextOf("Message"));
        Assert.Equal("100", TextOf("BucksText"));
        Then("userCompletedChartboostVideo");
        Assert.Equal("200", TextOf("BucksText"));
    }

    [Fact]
    public void RotatorSpinsTheShowroom()
    {
        Play("wait 1");
        // After the 32 frames of wait 1, the Cars showroom has turned to a heading of 16 degrees.
        Assert.Equal(16, Heading("Cars"));
    }
}
