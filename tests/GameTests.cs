/*
 * Drives the game's menu and level scripts through a Host harness and checks panel visibility,
 * statics, audio state and logged ad calls. Every test builds a host with Menu, which stores the
 * unlock progress in PlayerPrefs before loading scene 0, or with Level, which also picks a level
 * on the first level panel. Input, triggers and elapsed time are sent as Host.Step commands.
 * Results are read from scene objects, from statics on menuscript and switchhandler, and from the
 * console text that the constructor captures. xUnit builds a fresh instance for each test, so the
 * constructor's resets run before every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    /// <summary>
    /// Collects everything written to the console during one test; Asked and the quit and
    /// store-link checks search this text.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Resets the prefs, menuscript.showlevel and listener state that an earlier test may have
    /// changed. Tests that need other values set them after this runs and before calling Menu.
    /// </summary>
    public GameTests() {
        Console.SetOut(output);
        PlayerPrefs.SetInt("Removeads", 0);
        PlayerPrefs.SetInt("sound", 0);
        menuscript.showlevel = false;
        AudioListener.volume = 1f;
        AudioListener.pause = false;
    }

    /// <summary>
    /// Saves unlocker before the scene loads because the start of scene 0 reads it. For example,
    /// with 7 lock7 is hidden and lock8 stays shown.
    /// </summary>
    static Host Menu(int unlocker) {
        PlayerPrefs.SetInt("unlocker", unlocker);
        var host = new Host();
        host.LoadScene(0);
        return host;
    }

    static Host Level(int level) {
        // Unlocker 15 hides every lock up to lock15, so any level can be chosen. The command
        // "levels1 " plus the number presses that level on the first panel.
        var host = Menu(15);
        host.Step("levels1 " + level);
        return host;
    }

    static void Shown(Host host, bool active, params string[] names) {
        // Passes the object name as the failure message, so a failing assert names the object that
        // had the wrong state.
        foreach (var name in names) Assert.True(host.Find(name).activeSelf == active, name);
    }

    int Asked(string ad) {
        // Counts captured lines containing the ad call's name, so a test can check that an ad was
        // asked for exactly once, or not at all.
        return output.ToString().Split('\n').Count(line => line.Contains("AdsManager " + ad));
    }

    static string Timetext(Host host) {
        return host.Find("timetext").GetComponent<Text>().text;
    }

    [Fact]
    public void MenuStartHidesPanelsAndTheLocksOfTheSavedProgress() {
        var host = Menu(5);
        Shown(host, true, "hud", "lock6", "en3locker");
        Shown(host, false, "loading", "environmentpanel", "levelspanel1", "levelspanel2", "levelspanel3",
            "lock2", "lock3", "lock4", "lock5", "en2locker");
        Assert.Equal(1, Asked("nativeaddLarge"));
        Assert.Equal(1, Asked("nativeaddmedium"));
        Assert.Equal(1, Asked("nativeaddsmall"));
    }

    [Fact]
    public void MenuButtonsSwitchPanels() {
        var host = Menu(0);
        host.Step("play");
        Shown(host, true, "environmentpanel");
        Shown(host, false, "hud");
        host.Step("environment3");
        Shown(host, true, "levelspanel3");
        Shown(host, false, "environmentpanel");
        host.Step("back2");
        Shown(host, true, "environmentpanel");
        Shown(host, false, "levelspanel3");
        host.Step("back1");
        Shown(host, true, "hud");
        Shown(host, false, "environmentpanel");
        Assert.Equal(1, Asked("ShowApplovinStartapp"));
    }

    [Fact]
    public void LevelChoiceLoadsTheEnvironmentsScene() {
        var host = Menu(15);
        var loading = host.Find("loading");
        host.Step("levels3 12");
        // Choosing level 12 asks for one interstitial, shows the loading panel, stores 12 in
        // menuscript.levelnum1 and loads scene 4. That level starts with 75 on the timer.
        Assert.Equal(1, Asked("ShowInterstitial"));
        Assert.True(loading.activeSelf);
        Assert.Equal(12, menuscript.levelnum1);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal("75", Timetext(host));
    }

    [Fact]
    public void SoundButtonsPauseAndResumeOnTheNextFrame() {
        var host = Menu(0);
        host.Step("soundon");
        Assert.True(AudioListener.pause);
        Shown(host, true, "mutebtn");
        Shown(host, false, "soundbtn");
        // Disables the source by hand, so the later assert shows that turning sound back on
        // enables it again.
        host.Find("aud1").GetComponent<AudioSource>().enabled = false;
        host.Step("soundoff");
        Assert.False(AudioListener.pause);
        Shown(host, true, "soundbtn");
        Shown(host, false, "mutebtn");
        Assert.True(host.Find("aud1").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void EscapeOpensTheQuitPrompt() {
        var host = Menu(0);
        host.Step("Escape");
        Shown(host, true, "levelquitpanel");
        Shown(host, false, "panelsall");
        // While the quit prompt is open the volume is 0. Choosing no restores it to 1.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, Asked("ShowStartappSplash"));
        host.Step("onnoquit");
        Shown(host, false, "levelquitpanel");
        Shown(host, true, "panelsall");
        Assert.Equal(1f, AudioListener.volume);
        host.Step("onyesquit");
        Assert.Contains("Application.Quit", output.ToString());
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void StoreLinkOpensTheStorePage() {
        Menu(0).Step("link1");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.car.simulator&hl=en",
            output.ToString());
    }

    [Fact]
    public void ShowlevelOpensTheEnvironmentsOnce() {
        menuscript.showlevel = true;
        var host = Menu(0);
        // A single short wait is enough for the showlevel flag to open the environment panel in
        // place of the hud.
        host.Step("wait 0.016");
        Shown(host, true, "environmentpanel");
        Shown(host, false, "hud");
        host.Step("environment1");
        Shown(host, true, "levelspanel1");
        Shown(host, false, "environmentpanel");
    }

    [Fact]
    public void LevelCountdownEndsTheGameAtZero() {
        var host = Level(5);
        Assert.Equal("225", Timetext(host));
        // Level 5 starts at 225, and one second takes it to 224. The 300 second wait outlasts the
        // time left, so the timer stops at 0 with the game over instead of going below zero.
        host.Step("wait 1");
        Assert.Equal("224", Timetext(host));
        Assert.False(switchhandler.gameisover);
        host.Step("wait 300");
        Assert.True(switchhandler.gameisover);
        Assert.Equal("0", Timetext(host));
    }

    [Fact]
    public void TrackTriggersCountMarkersAndSetFlags() {
        var host = Level(1);
        // Each marker entered raises trackcount by one, and the asd marker hides itself. The later
        // triggers toggle the switch buttons and set the win, opponent-move and loss flags.
        host.Step("enter asd");
        Assert.Equal(1, switchhandler.trackcount);
        Shown(host, false, "asd");
        host.Step("enter removebarrier3");
        Assert.Equal(2, switchhandler.trackcount);
        Shown(host, true, "switchbtn", "switchbtn2");
        host.Step("enter switchoff");
        Shown(host, false, "switchbtn", "switchbtn2");
        host.Step("enter gamewin");
        Assert.True(switchhandler.gameiswin);
        host.Step("enter movetrain");
        Assert.True(switchhandler.moveoppo);
        host.Step("enter gameoverr");
        Assert.True(switchhandler.gameisover);
    }

    [Fact]
    public void MoveaniTriggerStartsTheOpponentsAnimation() {
        var host = Level(1);
        host.Step("enter moveani");
        Assert.True(host.Find("slidemove").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void LocksFollowTheirThresholds() {
        var host = Menu(0);
        // Range(2, 14) yields 2 through 15, so with unlocker 0 every level lock and both
        // environment lockers must be shown.
        Shown(host, true, Enumerable.Range(2, 14).Select(n => "lock" + n).Append("en2locker").Append("en3locker").ToArray());
        host = Menu(7);
        Shown(host, false, "lock7", "en3locker");
        Shown(host, true, "lock8");
        host = Menu(15);
        Shown(host, false, "lock15");
    }

    [Fact]
    public void RemoveadsStopsTheSplash() {
        PlayerPrefs.SetInt("Removeads", 1);
        var host = Menu(0);
        host.Step("Escape");
        host.Step("onnoquit");
        // With Removeads at 1 the prompt still opens, but no splash ad is asked for.
        host.Step("onquitpressnew");
        Shown(host, true, "levelquitpanel");
        Assert.Equal(0, Asked("ShowStartappSplash"));
    }

    [Fact]
    public void SecondEscapeAsksForNoSecondAd() {
        var host = Menu(0);
        host.Step("Escape");
        // The second Escape must not ask for another splash ad.
        host.Step("Escape");
        Assert.Equal(1, Asked("ShowStartappSplash"));
    }

    [Fact]
    public void OtherSoundValueLeavesTheAudioAsItWas() {
        // A saved sound value of 2 changes neither the pause state nor the buttons, so both
        // buttons stay shown after the first frame.
        PlayerPrefs.SetInt("sound", 2);
        AudioListener.pause = true;
        var host = Menu(0);
        host.Step("wait 0.016");
        Assert.True(AudioListener.pause);
        Shown(host, true, "soundbtn", "mutebtn");
    }

    [Fact]
    public void LevelOutsideTheTableEndsOnTheFirstFrame() {
        // Level 16 starts with no time left, so the game ends on the first frame with the timer at
        // 0.
        var host = Level(16);
        Assert.True(switchhandler.gameisover);
        Assert.Equal("0", Timetext(host));
    }

    [Fact]
    public void LossWinsOverWin() {
        var host = Level(1);
        // Both flags are set at once; after one frame the win flag is cleared and the loss stays.
        switchhandler.gameisover = true;
        switchhandler.gameiswin = true;
        host.Step("wait 0.016");
        Assert.False(switchhandler.gameiswin);
        Assert.True(switchhandler.gameisover);
    }

    [Fact]
    public void LevelStartClearsTheLastLevelsFlags() {
        // Sets stale flags, as a previous level would leave them, to show that starting level 1
        // clears all three.
        switchhandler.gameisover = true;
        switchhandler.gameiswin = true;
        switchhandler.moveoppo = true;
        Level(1);
        Assert.False(switchhandler.gameisover);
        Assert.False(switchhandler.gameiswin);
        Assert.False(switchhandler.moveoppo);
    }
}
