/*
 * Plays the game through a scripted Player: each test wipes saved prefs, captures console output,
 * starts the player, then feeds text commands (waits, taps, stick moves, keys) and checks printed
 * scene dumps, the host log, PlayerPrefs and live components. Do is the single entry for commands,
 * and Visible, Play, Fire and TurnRight build on it. PlayerPrefs, the static singletons and
 * Host.objects are shared, so parallel runs are switched off for the assembly. A test that calls
 * Player.Start again restarts on the prefs left by its first part.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played through the player's scenes and commands, then the rules they rest on.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with its own capture buffer.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // Prefs are wiped before Player.Start so startup sees an empty balance and no unlocked
        // levels; the output is redirected first so everything printed from startup on is
        // captured.
        PlayerPrefs.DeleteAll();
        Console.SetOut(console);
        Player.Start();
    }

    // Runs the commands; returns what the console printed meanwhile.
    string Do(params string[] commands)
    {
        // Clearing first makes the return value hold only what these commands printed, not earlier
        // output.
        console.GetStringBuilder().Clear();
        foreach (var command in commands) Player.Run(command);
        return console.ToString();
    }

    /// <summary>
    /// Matches whole lines of the "show" dump, so "Level2" does not match "Level2 (locked)".
    /// Because it goes through Do, it also clears the captured output.
    /// </summary>
    bool Visible(string line) => Do("show").Split('\n').Contains(line);

    /// <summary>
    /// Rereads the whole log file on each access, so Contains also sees lines written earlier in
    /// the same test.
    /// </summary>
    static string Log => File.ReadAllText(Host.Log);

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// The index counts only active objects that carry a T, in Host.objects order; ElementAt throws
    /// if there are fewer.
    /// </summary>
    static T Active<T>(int index = 0) => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ElementAt(index);

    // From the splash into the level, instructions closed, with the levels up to it unlocked.
    void Play(int level)
    {
        // Saves the level before the requested one, or keeps a higher saved value: with 13 saved,
        // Play(11) leaves 13, which the unlock test relies on.
        PlayerPrefs.SetInt("Level", Math.Max(level - 1, PlayerPrefs.GetInt("Level")));
        // 4.6 s clears the splash, which fades at about 4.5 s; the 0.1 s wait lets the level
        // finish loading before Close.
        Do("wait 4.6", "tap Play", "tap Level" + level, "wait 0.1", "tap Close");
    }

    // Fires once and lets the gun reload.
    void Fire() => Do("press Fire", "wait 0.1", "release Fire", "wait 1");

    // 12 degrees to the right, where the next target stands.
    void TurnRight() => Do("stick 1 0", "wait 0.38", "stick 0 0");

    [Fact]
    public void Splash_fades_out_to_the_main_menu_about_4_5_s_in()
    {
        // 4.4 s is still the splash and 0.2 s more reaches the menu, which brackets the fade at
        // about 4.5 s.
        Assert.Contains("scene Splash", Do("wait 4.4", "show"));
        Assert.Contains("scene MainMenu", Do("wait 0.2", "show"));
    }

    [Fact]
    public void Menu_start_starts_the_ads_sets_sounds_on_and_tops_up_only_an_empty_balance()
    {
        // Music is set off beforehand to show that menu start turns it back on; coins are 0 after
        // the wipe, so they top up to 50.
        PlayerPrefs.SetInt("Music", 0);
        var shown = Do("wait 4.6");
        Assert.Contains("AdMob started\nUnity Ads started\nChartboost started", shown);
        Assert.Equal((50, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Sounds"), PlayerPrefs.GetInt("Music")));

        PlayerPrefs.SetInt("Coins", 7);
        // Restarting without wiping keeps the 7 coins, which must survive a second menu start.
        Player.Start();
        Do("wait 4.6");
        Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Play_opens_the_level_selection()
    {
        Assert.Contains("scene LevelSelection", Do("wait 4.6", "tap Play", "show"));
    }

    [Fact]
    public void Settings_panel_opens_and_closes()
    {
        Do("wait 4.6", "tap Settings");
        Assert.True(Visible("SettingsPannel"));
        Do("tap Close");
        Assert.False(Visible("SettingsPannel"));
    }

    [Theory]
    [InlineData("Sounds", "ButtonTap", "soundoff", "soundon")]
    [InlineData("Music", "BGMusic", "BgMusicOff", "bgMusicon")]
    public void Sounds_and_music_toggles_swap_icons_mute_and_save(string toggle, string source, string off, string on)
    {
        // Both toggles start on after menu start, so the first tap turns them off.
        Do("wait 4.6", "tap Settings", "tap " + toggle);
        var audio = Find(source).GetComponent<AudioSource>();
        Assert.Equal((true, false, 0f, 0), (Visible(off), Visible(on), audio.volume, PlayerPrefs.GetInt(toggle)));
        Do("tap " + toggle);
        Assert.Equal((false, true, 1f, 1), (Visible(off), Visible(on), audio.volume, PlayerPrefs.GetInt(toggle)));
    }

    [Fact]
    public void Rate_us_and_more_games_open_the_store_pages()
    {
        var shown = Do("wait 4.6", "tap RateUs", "tap MoreGames");
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=", shown);
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=", shown);
    }

    [Fact]
    public void Back_key_in_the_menu_quits()
    {
        Do("wait 4.6");
        // Run returns false on Escape in the menu; in play the same key loads the level selection
        // instead.
        Assert.False(Player.Run("key Escape"));
    }

    [Fact]
    public void Only_levels_up_to_the_saved_one_open_and_progress_is_kept_between_runs()
    {
        Do("wait 4.6", "tap Play");
        Assert.True(Visible("Level1"));
        Assert.True(Visible("Level2 (locked)"));
        // A locked level prints a message rather than loading.
        Assert.Contains("Level2 is locked", Do("tap Level2"));

        // A saved Level of 1 unlocks exactly one more level on the next run.
        PlayerPrefs.SetInt("Level", 1);
        Player.Start();
        Do("wait 4.6", "tap Play");
        Assert.True(Visible("Level2"));
        Assert.True(Visible("Level3 (locked)"));
    }

    [Fact]
    public void Choosing_a_level_saves_it_shows_the_load_and_opens_that_level()
    {
        Do("wait 4.6", "tap Play", "tap Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(Visible("loadingScreen"));
        // Checked before any wait, so the bar still shows its first step; after 0.1 s the log has
        // progress 0.5 and the level is loaded.
        Assert.Equal(0.25f, Find("LoadingBar").GetComponent<Image>().fillAmount);
        Do("wait 0.1");
        Assert.Contains("progress 0.5", Log);
        Assert.Contains("scene GamePlay", Do("show"));
        // Levels is zero-based, so Level1 is Levels[0].
        Assert.True(GamePlay.instance.Levels[0].activeSelf);
    }

    [Fact]
    public void Back_in_the_level_selection_returns_to_the_menu()
    {
        Assert.Contains("scene MainMenu", Do("wait 4.6", "tap Play", "tap Back", "show"));
    }

    [Fact]
    public void Level_start_sets_sky_spot_facing_level_and_instruction()
    {
        // A saved Level of 2 unlocks Level3.
        PlayerPrefs.SetInt("Level", 2);
        Do("wait 4.6", "tap Play", "tap Level3", "wait 0.5");
        var shooter = Find("Player").transform;
        Assert.Equal("Night", RenderSettings.skybox.name);
        // Exact float equality: level 3 must place the shooter at exactly this spot and facing.
        Assert.Equal((157.86f, 38f, 39.766f), (shooter.position.x, shooter.position.y, shooter.position.z));
        Assert.Equal((0f, -90f), (shooter.eulerAngles.x, shooter.eulerAngles.y));
        Assert.True(GamePlay.instance.Levels[2].activeSelf);
        Assert.True(Visible("InstructionText: A Guy has explosives. It is very dangerous. Kill him in a single fire. Make sure he is dead by a HEADSHOT. You have only 1 bullet."));

        Player.Start();
        // Play(4) saves Max(3, 2) = 3, unlocking Level4 on this second run.
        Play(4);
        Assert.Equal("Day", RenderSettings.skybox.name);
    }

    [Fact]
    public void Closing_the_instructions_says_roger_that_and_shows_the_controls()
    {
        Play(1);
        Assert.False(Find("InstructionSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("RogerThat").GetComponent<AudioSource>().isPlaying);
        Assert.True(Visible("Fire"));
    }

    [Fact]
    public void Joystick_turns_the_view_within_its_limits_and_slower_when_zoomed()
    {
        Play(1);
        var view = Find("Player").transform;
        // Full stick right and down for 1 s ends pitch at exactly 30, its limit, while yaw reaches
        // 30 to 31 degrees.
        Do("stick 1 -1", "wait 1");
        Assert.Equal(30f, view.eulerAngles.x);
        float yaw = view.eulerAngles.y;
        Assert.InRange(yaw, 30, 31);
        Do("tap Zoom", "wait 1");
        // Zoomed, the same second adds only 5 to 6 degrees, about a sixth of the unzoomed rate.
        Assert.InRange(view.eulerAngles.y - yaw, 5, 6);
    }

    [Fact]
    public void Zoom_swaps_crosshairs_hides_the_gun_and_narrows_the_view_then_back()
    {
        Play(1);
        Do("tap Zoom", "wait 0.5");
        // Half a second of zoom is enough for the swap and a field of view under 20.
        Assert.Equal((false, true, false), (Visible("CrossHair"), Visible("ZoomCrossHair"), GamePlay.instance.GunView.enabled));
        Assert.True(Camera.main.fieldOfView < 20);
        Do("tap Zoom", "wait 1");
        Assert.Equal((true, false, true), (Visible("CrossHair"), Visible("ZoomCrossHair"), GamePlay.instance.GunView.enabled));
        Assert.True(Camera.main.fieldOfView > 55);
    }

    [Fact]
    public void Firing_launches_the_bullet_with_its_effects_and_the_follow_camera_chases_it()
    {
        Play(1);
        // Turns for 1 s so the shot misses and the bullet stays in flight for the camera check.
        Do("stick 1 0", "wait 1", "stick 0 0", "press Fire", "wait 0.5");
        var bullet = Find("Bullet(Clone)").transform;
        var behind = bullet.position - Find("BulletFollowCamera").transform.position;
        // The height difference is dropped so only horizontal distance is measured.
        behind.y = 0;
        Assert.InRange(behind.magnitude, 9.99f, 10.01f);
        // A dot product above 9.5 at a length of about 10 puts the camera within roughly 18
        // degrees of directly behind the bullet.
        Assert.True(Vector3.Dot(behind, bullet.forward) > 9.5f);
        // Passes through UnityEngine.Object's bool conversion, which is false when Find returns
        // null.
        Assert.True(Find("MuzzleFX(Clone)"));
        Assert.True(GamePlay.instance.GunAnimation.IsPlaying("Bolt"));
        Assert.True(GamePlay.instance.SniperClip.isPlaying && GamePlay.instance.ReloadClip.isPlaying);
    }

    [Fact]
    public void A_hit_kills_the_target_with_blood_and_completes_the_level_2_s_later()
    {
        Play(2);
        Do("press Fire", "wait 0.1");
        Assert.True(Find("Finish").GetComponent<Animator>().GetBool("Die"));
        Assert.True(Find("BloodFx(Clone)"));
        // The target is marked dead 0.1 s after the shot, but the panel only appears after the
        // further 2 s.
        Assert.False(Visible("levelCompletePanel"));
        Do("release Fire", "wait 2");
        Assert.True(Visible("levelCompletePanel"));

        Player.Start();
        Play(1);
        // Aim shifted 0.3 s to the right of level 1's straight-ahead kill leaves the HeadShot
        // target alive after the shot.
        Do("stick 1 0", "wait 0.3", "stick 0 0", "press Fire", "wait 0.1", "stick -1 0", "wait 0.3", "stick 0 0", "wait 0.1");
        Assert.False(Find("HeadShot").GetComponent<Animator>().GetBool("Die"));
    }

    [Fact]
    public void Level_complete_shows_kills_shots_and_coins_saves_progress_and_shows_an_ad()
    {
        Play(1);
        Fire();
        var shown = Do("wait 1", "show");
        Assert.Contains("AdMob interstitial", shown);
        // Coins go from the starting 50 to 140, 90 for the single kill; CurrentLevel moves on to
        // 2.
        Assert.Contains("levelCompletePanel\nKills: 1\nShots: 1\nCoins: 140", shown);
        Assert.Equal((140, 2), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("CurrentLevel")));
    }

    [Fact]
    public void Level_complete_waits_for_every_target_counts_once_and_unlocks_only_from_the_latest_level()
    {
        // Play(13) saves 12 and completing it raises Level to 13.
        Play(13);
        Fire();
        Do("wait 1");
        Assert.Equal((13, 14), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel")));

        Player.Start();
        Play(11);
        Fire();
        Do("wait 1", "tap NextLevel");
        // Completing an older level leaves Level at 13 while NextLevel still advances
        // CurrentLevel.
        Assert.Equal((13, 12), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel")));

        Player.Start();
        Play(8);
        Fire();
        Do("wait 1");
        // Level 8 has three targets, so one kill does not complete it.
        Assert.Equal((false, 8), (Visible("levelCompletePanel"), PlayerPrefs.GetInt("CurrentLevel")));
        TurnRight();
        Fire();
        TurnRight();
        Fire();
        Do("wait 2");
        Assert.True(Visible("Kills: 3"));
        // Three kills earn 3 × 90 = 270 on top of the starting 50.
        Assert.Equal((13, 9, 320), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void Shooting_the_hostage_fails_the_level_once_with_its_panel_and_an_ad()
    {
        Play(5);
        TurnRight();
        Fire();
        var shown = Do("wait 2", "show");
        // A failed level adds no coins to the starting 50.
        Assert.Contains("LevelFailedPanel\nKills: 1\nShots: 1\nCoins: 50", shown);
        // Counting split pieces minus one gives the number of interstitials; the extra second
        // shows no second ad follows.
        Assert.Equal(1, (shown + Do("wait 1")).Split("AdMob interstitial").Length - 1);
    }

    [Fact]
    public void Shooting_a_Fail_target_fails_the_level()
    {
        Play(7);
        TurnRight();
        Fire();
        Do("wait 1");
        Assert.True(Visible("LevelFailedPanel"));
    }

    [Fact]
    public void Out_of_bullets_fails_2_5_s_after_the_last_unless_the_level_was_completed()
    {
        Play(1);
        // The panel is absent 3.4 s after the press and present 0.2 s later, reporting the two
        // shots fired during the held press.
        Do("stick 1 0", "wait 1", "stick 0 0", "press Fire", "wait 2.2", "release Fire", "wait 1.2");
        Assert.False(Visible("LevelFailedPanel"));
        Do("wait 0.2");
        Assert.True(Visible("Shots: 2"));

        Player.Start();
        Play(3);
        Fire();
        Do("wait 3");
        // Level 3 completes from a single shot, and 3 s later the fail panel still has not
        // appeared.
        Assert.Equal((true, false), (Visible("levelCompletePanel"), Visible("LevelFailedPanel")));
    }

    [Fact]
    public void Pause_shows_an_ad_and_the_panel_resume_hides_it()
    {
        Play(1);
        Assert.Contains("AdMob interstitial", Do("tap Pause"));
        Assert.True(Visible("PausePanel"));
        Do("tap Resume");
        Assert.False(Visible("PausePanel"));
    }

    [Fact]
    public void Main_menu_restart_and_next_level_show_their_ads_and_load()
    {
        Play(1);
        // Going to the main menu prints the Unity Ads line before the menu scene loads.
        Assert.Contains("Unity Ads video\nscene MainMenu", Do("tap Pause", "tap MainMenu", "show"));
        Do("tap Play", "tap Level1", "wait 0.1", "tap Close", "tap Pause");
        // Restart shows an AdMob ad, then reloads the gameplay scene with the fader and
        // instructions again.
        Assert.Contains("AdMob interstitial\nscene GamePlay\nFader\nInstructionPannel", Do("tap Restart", "wait 0.02", "show"));
        Do("tap Close");
        Fire();
        Assert.Contains("Chartboost interstitial", Do("wait 1", "tap NextLevel", "wait 0.02"));
        // NextLevel does not raise the saved Level again; it stays 1 from completing level 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.True(Visible("InstructionText: There is a rapist in street. Go kill him before he leaves the town. You have only 1 bullet."));
    }

    [Fact]
    public void Back_key_in_play_returns_to_the_level_selection()
    {
        Play(1);
        Assert.Contains("scene LevelSelection", Do("key Escape", "show"));
    }

    [Fact]
    public void A_parked_car_fades_the_scene_and_brings_the_rival_out_1_s_later_once()
    {
        Play(6);
        // The rival is captured before the waits so its active state can be followed.
        var rival = Active<CarParking>().Rivals[0];
        Do("wait 4");
        Assert.True(Visible("Fader"));
        Assert.False(rival.activeSelf);
        Do("wait 1");
        Assert.True(rival.activeSelf);
        // The log line appears exactly once, so the parked car triggers only once.
        Assert.Single(Log.Split('\n'), l => l == "Fade the scene and turn on the Rivals");
    }

    [Fact]
    public void The_walker_reaching_the_fail_zone_fails_the_level()
    {
        Play(2);
        // The walker reaches the fail zone between 9 and 10 seconds in.
        Do("wait 9");
        Assert.False(Visible("LevelFailedPanel"));
        Do("wait 1");
        Assert.True(Visible("LevelFailedPanel"));
        Assert.Contains("Level Fail", Log);
    }

    [Fact]
    public void Runners_run_when_their_companion_dies_stop_when_shot_and_fail_the_level_at_the_lost_zone()
    {
        Play(10);
        Fire();
        // Killing the first target makes the second active animator run.
        Assert.True(Active<Animator>(1).GetBool("Run"));
        TurnRight();
        Fire();
        var stopped = Active<RanAwayScript>(0).transform.position;
        var running = Active<RanAwayScript>(1).transform.position;
        Do("wait 1");
        // The shot runner stays put while the other keeps moving until the fail zone, about 8 s
        // in.
        Assert.Equal(stopped, Active<RanAwayScript>(0).transform.position);
        Assert.NotEqual(running, Active<RanAwayScript>(1).transform.position);
        Do("wait 7");
        Assert.True(Visible("LevelFailedPanel"));
    }

    [Fact]
    public void Scene_fader_fades_in_within_1_s_fades_out_without_loading_and_fades_to_a_scene()
    {
        // No wait for the menu here, so the fader is checked during the splash.
        var fader = SceneFader.instance;
        Do("wait 1");
        Assert.Equal(0f, fader.img.color.a, 2);
        // FadeOutt only darkens the screen; the scene stays until FadeTo.
        fader.StartCoroutine(fader.FadeOutt());
        Do("wait 1");
        Assert.Equal(1f, fader.img.color.a, 2);
        fader.FadeTo("LevelSelection");
        Assert.Contains("scene LevelSelection", Do("wait 1.1", "show"));
    }

    [Fact]
    public void ClampAngle_removes_one_full_turn_then_clamps()
    {
        // 400 loses one turn to 40, and -400 gains one to -40, both inside the range; 100 is under
        // 360, so it is only clamped to 60.
        Assert.Equal(40f, myJoystickInputControll.ClampAngle(400, -60, 60));
        Assert.Equal(-40f, myJoystickInputControll.ClampAngle(-400, -60, 60));
        Assert.Equal(60f, myJoystickInputControll.ClampAngle(100, -60, 60));
    }

    [Fact]
    public void Ad_manager_shows_each_network_s_ad()
    {
        Do("wait 4.6");
        // Cleared after menu start so the startup lines are excluded and each call's single line
        // is checked in order.
        console.GetStringBuilder().Clear();
        AdManager.instence.ShowInterstitial();
        AdManager.instence.ShowUnityAd();
        AdManager.instence.ShowChartBoost();
        Assert.Equal("AdMob interstitial\nUnity Ads video\nChartboost interstitial\n", console.ToString());
    }
}
