/*
 * Checks the game's menu, level select, missions, sound settings and ads by driving Program.Do
 * with text commands and matching the console lines that the stub engine and components print. The
 * constructor sends console output to a buffer, clears saved prefs and the static helicopter flag,
 * and builds the menu scene, so every test starts in the menu. Parallel runs are off because the
 * engine, the prefs and the console are process-wide static state. Run returns only the output of
 * the commands it is given, and Play jumps straight into a level by setting the current level,
 * loading scene 1 and passing the briefing.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        HalicoptorHealt.value = false;
        Program.Start();
    }

    string Run(params string[] commands)
    {
        log.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Do(command);
        return log.ToString();
    }

    string Play(int level, string ok = "GameManager.On_Ok_Clicked")
    {
        PlayerPrefs.SetInt("current", level);
        Engine.LoadScene(1);
        // "wait 1.6" is 80 frames; the default OK command then closes the briefing, while passing
        // "wait 0" as ok runs no frame and leaves the briefing open.
        return Run("ActiveScen.StartGame", "wait 1.6", ok);
    }

    static int Count(string text, string line)
    {
        // The line is escaped so it is counted as literal text rather than as a pattern.
        return Regex.Matches(text, Regex.Escape(line)).Count;
    }

    [Fact]
    public void MenuScreensFollowTheButtonsAndTheBackKey()
    {
        Assert.True(GUIManager.instance.MainScreen.activeSelf);
        // The three lines must come one right after another, which fixes the order of ad, hide and
        // show.
        Assert.Contains("ad: Unity video\nMainScreen hidden\nLevelScreen shown", Run("GUIManager.onPlayClicked"));
        // Each key command holds the key for a single frame, and GetKeyDown is true in it because
        // the key was not held the frame before.
        Assert.Contains("MainScreen shown", Run("key Escape"));
        Assert.Contains("SettingsScreen shown", Run("GUIManager.OnSettingClicked"));
        Assert.Contains("HelpScreen shown", Run("GUIManager.OnHelpClicked"));
        Assert.Contains("SettingsScreen shown", Run("GUIManager.OnbackClicked"));
        Assert.Contains("MainScreen shown", Run("key Escape"));
        Assert.Contains("scene 0 loaded", Run("GUIManager.HomeClicked"));
    }

    [Fact]
    public void QuitAsksFirst()
    {
        Assert.Contains("QuitScreen shown\nad: interstitial", Run("GUIManager.OnQuit_Clicked"));
        Assert.Contains("MainScreen shown", Run("GUIManager.NoQuit"));
        Assert.False(Engine.quit);
        Assert.Contains("quit", Run("GUIManager.YesQuit"));
        Assert.True(Engine.quit);
        // The quit flag is static and would stop every later command's frames, so it is cleared
        // here.
        Engine.quit = false;
    }

    [Fact]
    public void SoundTogglesAreSavedAndSwitchTheSources()
    {
        Assert.DoesNotContain("sound click", Run("GUIManager.soundoff"));
        Assert.Contains("sound click", Run("GUIManager.Music_off"));
        Assert.Equal(1, PlayerPrefs.GetInt("onSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("onMusic"));
        // Going home rebuilds the menu scene, so these asserts check what the new menu makes of
        // the saved values.
        string restarted = Run("GUIManager.HomeClicked", "GUIManager.OnSettingClicked");
        Assert.Contains("SoundOn shown", restarted);
        Assert.Contains("MusicOn shown", restarted);
        Assert.DoesNotContain("AudioSource off", restarted);
    }

    [Fact]
    public void SoundOffAlsoTurnsMusicOffAndSilencesClicks()
    {
        Run("GUIManager.soundoff", "GUIManager.Music_off");
        string off = Run("GUIManager.soundon");
        Assert.Equal(0, PlayerPrefs.GetInt("onSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("onMusic"));
        Assert.Contains("MusicOff shown", off);
        Assert.Contains("Music AudioSource off", off);
        Assert.DoesNotContain("sound click", Run("GUIManager.OnbackClicked"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        string opened = Run("GUIManager.OnRateClicked", "GUIManager.OnMoreClicked", "GUIManager.GameLink");
        Assert.Equal(3, Count(opened, "open https://play.google.com/store/apps/"));
        Assert.Contains("developer?id=", opened);
    }

    [Fact]
    public void LevelSelectShowsUnlockedLevelsAndLoadsTheGame()
    {
        PlayerPrefs.SetInt("Level_no", 3);
        // "wait 0.1" is 5 frames, enough for the rebuilt menu's first frames to run.
        string menu = Run("GUIManager.HomeClicked", "wait 0.1");
        Assert.Contains("Level3 shown", menu);
        Assert.DoesNotContain("Level4 shown", menu);
        // The click's own frame plus 95 frames is 1.92 s: the loading screen, ad and dots are up
        // but scene 0 is still loaded; 5 more frames bring the game scene, so the load comes due
        // between about 1.92 and 2.02 s after the click.
        string loading = Run("GUIManager.OnLevelClicked 5", "wait 1.9");
        Assert.Contains("LoadingScreen shown", loading);
        Assert.Contains("ad: interstitial", loading);
        Assert.Contains("Dot2 Image on", loading);
        Assert.Equal(5, PlayerPrefs.GetInt("current"));
        Assert.Equal(5, PlayerPrefs.GetInt("Level_no"));
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelNoIsRaisedOnlyWhenHigherAndKeptAfterAllAreOpen()
    {
        // With Level_no above the chosen level, the click must leave it unchanged while still
        // setting current.
        PlayerPrefs.SetInt("Level_no", 5);
        Run("GUIManager.OnLevelClicked 2");
        Assert.Equal(5, PlayerPrefs.GetInt("Level_no"));
        Assert.Equal(2, PlayerPrefs.GetInt("current"));
        PlayerPrefs.SetInt("Level_no", 10);
        Play(4);
        Run("GameManager.OnNextClicked");
        Assert.Equal(5, PlayerPrefs.GetInt("current"));
        Assert.Equal(10, PlayerPrefs.GetInt("Level_no"));
        // After level 10, Next wraps the current level to 1 and leaves Level_no at 10.
        Play(10);
        Run("GameManager.OnNextClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("current"));
        Assert.Equal(10, PlayerPrefs.GetInt("Level_no"));
    }

    [Fact]
    public void MissionStartsAtTheLevelsSpawnPointWithItsBriefing()
    {
        string start = Play(3, "wait 0");
        Assert.Contains("Environment shown", start);
        // Level 3 uses spawn index 2, at x = 10·2 = 20.
        Assert.Contains("Player(Clone) made at (20, 0, 0)", start);
        Assert.Contains("Enemies3 shown", start);
        // Only one Enemies line appears because the other groups were hidden while the scene was
        // built, when logging is suppressed.
        Assert.Equal(1, Count(start, "Enemies"));
        Assert.Contains("MissionScreen shown\nBriefing: You have to very carefull about to kill 5", start);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("PlayScreen shown", Run("GameManager.On_Ok_Clicked"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EachLevelHasItsKillTargetAndBriefing()
    {
        int[] targets = { 3, 4, 8, 10, 6, 9, 7, 15, 10, 10 };
        string[] briefings = { "kill 3", "kill 4", "kill 5", "kill 10", "dangrous weapon", "Kill 6", "8 bad enemy", "Halicopter", "Kill them all", "Victory" };
        for (int level = 1; level <= 10; level++)
        {
            PlayerPrefs.SetInt("current", level);
            Engine.LoadScene(1);
            string start = Run("ActiveScen.StartGame", "wait 1.6");
            Assert.Contains("Kills: 0/" + targets[level - 1] + "\n", start);
            Assert.Matches("Briefing: .*" + briefings[level - 1], start);
        }
    }

    [Fact]
    public void ReachingTheTargetCompletesTheMissionOnce()
    {
        Assert.Contains("Kills: 0/3", Play(1));
        // Setting kill runs one frame and "wait 1.9" adds 95, so 1.92 s pass without the complete
        // screen; it appears during the following commands.
        Assert.DoesNotContain("CompleteScreen", Run("GameManager.kill = 3", "wait 1.9"));
        string complete = Run("wait 0.2", "GameManager.point = 50", "wait 3");
        Assert.Contains("CompleteScreen shown", complete);
        // Frames keep running after completion, yet the video ad is shown only once.
        Assert.Equal(1, Count(complete, "ad: Unity video"));
        Assert.Contains("Points: 50", complete);
        Play(8);
        // Level 8 completes later: 3.92 s after the kill count is set is not enough, 4.12 s is.
        Assert.DoesNotContain("CompleteScreen", Run("GameManager.kill = 15", "wait 3.9"));
        Assert.Contains("CompleteScreen shown", Run("wait 0.2"));
    }

    [Fact]
    public void NothingFiresWhileTimeIsFrozen()
    {
        // With the briefing open timeScale is 0, so every frame's deltaTime is 0 and no Invoke or
        // Destroy timer moves forward; after OK, 2 s is enough.
        Play(1, "wait 0");
        Assert.DoesNotContain("CompleteScreen", Run("GameManager.kill = 3", "wait 3"));
        Assert.Contains("CompleteScreen shown", Run("GameManager.On_Ok_Clicked", "wait 2"));
    }

    [Fact]
    public void RunningOutOfAmmoOrDyingFailsTheMission()
    {
        Play(2);
        // 3.92 s after ammo runs out only the warning is up; the fail screen follows within the
        // next 0.2 s.
        string ammo = Run("GameManager.ammoFinished = true", "wait 3.9");
        Assert.Contains("BulletsFinished shown", ammo);
        Assert.DoesNotContain("FailScreen", ammo);
        Assert.Contains("BulletsFinished hidden\nad: interstitial\nPlayScreen hidden\nFailScreen shown", Run("wait 0.2"));
        Assert.Equal(0, Time.timeScale);
        Play(2);
        // Death likewise fails the mission between 0.92 s and 1.12 s later.
        Assert.DoesNotContain("FailScreen", Run("FPSPlayer.PlayerIsDead = true", "wait 0.9"));
        Assert.Contains("ad: interstitial\nPlayScreen hidden\nFailScreen shown", Run("wait 0.2"));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        Play(1);
        Assert.Contains("ad: interstitial\nPlayScreen hidden\nPauseScreen shown", Run("GameManager.OnPausedClicked"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("PlayScreen shown", Run("GameManager.ResumeClicked"));
        Assert.Equal(1, Time.timeScale);
        Run("GameManager.OnPausedClicked");
        // Two Escape frames in a row: the first resumes from pause, and in the second GetKeyDown
        // is false because Escape was also held the frame before, so no return to the menu is
        // expected.
        string held = Run("key Escape", "key Escape");
        Assert.Contains("PlayScreen shown", held);
        Assert.DoesNotContain("scene 0 loaded", held);
        Assert.Contains("scene 1 loaded", Run("GameManager.RestartClicked"));
        string home = Run("GameManager.HomeClicked");
        Assert.Contains("ad: Unity video", home);
        Assert.Contains("scene 0 loaded", home);
        Play(1);
        Assert.Contains("scene 0 loaded", Run("key Escape"));
    }

    [Fact]
    public void NextUnlocksAndPlaysTheNextLevel()
    {
        PlayerPrefs.SetInt("Level_no", 2);
        Play(2);
        // "wait 0.02" is a single frame after the game scene is rebuilt.
        Assert.Contains("scene 1 loaded\nHealthBar fill 0\nKills: 0/8", Run("GameManager.OnNextClicked", "wait 0.02"));
        Assert.Equal(3, PlayerPrefs.GetInt("current"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level_no"));
    }

    [Fact]
    public void HelicopterHitsLowerItsBarUntilItExplodes()
    {
        Play(8);
        // Each command sets the static flag and runs one frame; twelve such hits leave the
        // helicopter intact and the thirteenth blows it up.
        for (int hit = 0; hit < 12; hit++)
            Assert.DoesNotContain("ExplosiveObject on", Run("HalicoptorHealt.value = true"));
        string last = Run("HalicoptorHealt.value = true");
        Assert.Contains("HelicopterHealth hidden\nHelicopter ExplosiveObject on\nHelicopter CreateExplosion on", last);
        Play(8);
        // 1000 damage drives the bar to 0, as Image clamps fill to 0..1, yet the explosion comes
        // only with the next hit.
        Assert.Contains("HelicopterBar fill 0\n", Run("HalicoptorHealt.ApplyDamage 1000"));
        Assert.Contains("Helicopter CreateExplosion on", Run("HalicoptorHealt.ApplyDamage 1"));
        Play(8);
        string hits = "";
        for (int hit = 0; hit < 12; hit++)
            hits += Run("HalicoptorHealt.ApplyDamage 100");
        Assert.Contains("Helicopter ExplosiveObject on", hits);
    }

    [Fact]
    public void HelicopterIsOnlyOnLevelEight()
    {
        // On level 7 the helicopter's parent group is hidden: setting the static flag still works,
        // but ApplyDamage finds no live target and prints "no live".
        Play(7);
        string hit = Run("HalicoptorHealt.value = true", "HalicoptorHealt.ApplyDamage 1000");
        Assert.DoesNotContain("Helicopter", hit);
        Assert.Contains("no live HalicoptorHealt", hit);
    }

    [Fact]
    public void MarkedExplosionShowsItsFireAndIsDestroyed()
    {
        Play(8);
        Run("HalicoptorHealt.ApplyDamage 1000", "HalicoptorHealt.ApplyDamage 1");
        // The fire shows within 1.92 s of the mark and the helicopter is destroyed within the
        // following 0.2 s.
        Assert.Contains("Fire shown", Run("CreateExplosion.Expolied = true", "wait 1.9"));
        Assert.Contains("Helicopter destroyed", Run("wait 0.2"));
    }

    [Fact]
    public void LevelOnlyObjectsStayOnlyOnTheirLevel()
    {
        // Play plus 5 frames: level 3 keeps its own object and loses the gas tank, while level 6
        // loses the level 3 object and never logs the gas tank.
        string three = Play(3) + Run("wait 0.1");
        Assert.DoesNotContain("Level3", three);
        Assert.Contains("GasTankArrow destroyed\nGasTank destroyed", three);
        string six = Play(6) + Run("wait 0.1");
        Assert.Contains("Level3Arrow destroyed\nLevel3Object destroyed", six);
        Assert.DoesNotContain("GasTank", six);
    }

    [Fact]
    public void VideoAdFromTheMenuIsMarkedShown()
    {
        // The flag starts false, is set by the menu's video ad, and is false again after going
        // home, since the rebuilt menu has a new AdsScript.
        Assert.False(AdsScript.AdsScriptIns.RewarededVedioDisplayed);
        Assert.Contains("ad: Unity video", Run("mainmanue.ShowUnityAdd"));
        Assert.True(AdsScript.AdsScriptIns.RewarededVedioDisplayed);
        Run("GUIManager.HomeClicked", "wait 0.1");
        Assert.False(AdsScript.AdsScriptIns.RewarededVedioDisplayed);
    }
}
