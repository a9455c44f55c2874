/*
 * xUnit builds a new GameTests for each test, so every test boots afresh with its own prefs file
 * and console log. Parallel runs are turned off because Engine, Console, PlayerPrefs and
 * GameParameters are static and shared. Tests drive the game through Host.Tap and Engine.Frame,
 * reading objects back by name; frame counts come from the fixed 1/30 s step, so 15 frames are
 * half a second. Before wraps a scene's build so a test can change its objects after they exist
 * but before their Awake runs in the same frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // GetTempFileName makes an empty file, which PlayerPrefs reads as no keys, so unlocks from
        // earlier tests never leak in.
        Engine.prefs = Path.GetTempFileName();
        // Collects Debug.Log output such as the "Scene:" and "Ad:" lines that tests search.
        Console.SetOut(log);
        Host.Boot();
    }

    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    static Vector2 Position(string name) => Get<RectTransform>(name).anchoredPosition;
    /// <summary>
    /// Checks the object's own flag, not activeInHierarchy.
    /// </summary>
    static bool Active(string name) => Host.Find(name).activeSelf;

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    /// <summary>
    /// Advertisement.Show reports Finished at once here, so the unlock takes effect before the mode
    /// is tapped.
    /// </summary>
    static void Enter(string mode)
    {
        Host.Tap("Unlock " + mode);
        Host.Tap(mode);
    }

    static void Before(int scene, Action change)
    {
        var (name, build) = Engine.scenes[scene];
        // Frame calls build and only then runs Awake, so change sees the built objects before any
        // script starts.
        Engine.scenes[scene] = (name, () => { build(); change(); });
    }

    [Fact]
    public void Boot_splash_opens_the_start_menu()
    {
        Assert.Contains("Scene: Splash", log.ToString());
        Assert.Equal("Start", Engine.scene);
    }

    [Fact]
    public void Menu_free_mode_saves_vr_and_opens_game_locked_mode_does_nothing()
    {
        // Tapping locked Hulk does nothing, since Tap skips non-interactable buttons; Spider must
        // then overwrite the saved 2 with 0.
        PlayerPrefs.SetInt("vr", 2);
        Host.Tap("Hulk");
        Assert.Equal("Start", Engine.scene);
        Host.Tap("Spider");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("vr", 2));
    }

    [Fact]
    public void Unlock_video_unlocks_its_mode_only_and_is_restored_on_restart()
    {
        Host.Tap("Unlock Hulk");
        Assert.True(Get<Button>("Hulk").interactable);
        // Boot rebuilds Start from the same prefs file, so the unlock must come back from the
        // saved value.
        Host.Boot();
        Assert.True(Get<Button>("Hulk").interactable);
        Assert.False(Get<Image>("Hulk lock").enabled);
        Assert.False(Get<Button>("Bat").interactable);
    }

    [Fact]
    public void Unlock_callback_is_not_called_by_a_later_video()
    {
        Host.Tap("Unlock Bat");
        // The fresh prefs file means a write of i2 can only come from the video shown by the ninth
        // Turn; two "Ad: video" lines are the unlock and that ninth press.
        Engine.prefs = Path.GetTempFileName();
        Host.Tap("Spider");
        for (int i = 0; i < 9; i++) Host.Tap("Turn");
        // Splitting on the phrase gives one more piece than it has occurrences.
        Assert.Equal(2, log.ToString().Split("Ad: video").Length - 1);
        Assert.Equal(0, PlayerPrefs.GetInt("i2"));
    }

    [Fact]
    public void Panels_leaf_with_easing_never_past_the_first_or_last()
    {
        Host.Tap("Next");
        float first = Position("Panels").x;
        Engine.Frame();
        Assert.InRange(first, -319, -1);
        // The second step must point the same way and be smaller than the first, e.g. first = -160
        // lets the next step lie between -159 and -1.
        Assert.InRange(Position("Panels").x - first, first + 1, -1);
        Host.Tap("Next");
        // A third Next with three panels must stop at -640, not go on to -960.
        Host.Tap("Next");
        Frames(100);
        Assert.InRange(Position("Panels").x, -640.1f, -639.9f);
        for (int i = 0; i < 3; i++) Host.Tap("Previous");
        Frames(100);
        Assert.InRange(Position("Panels").x, -0.1f, 0.1f);
    }

    [Fact]
    public void Camera_view_plays_the_camera_at_640x480()
    {
        Host.Tap("Spider");
        var view = Get<RawImage>("Camera view");
        Assert.True(((WebCamTexture)view.texture).isPlaying);
        Assert.Same(view.texture, view.material.mainTexture);
        Assert.Equal(new Vector2(640, 480), view.rectTransform.sizeDelta);
        Assert.Equal(new Vector2(640, 480), Get<CanvasScaler>("Canvas").referenceResolution);
    }

    [Fact]
    public void Robot_eye_filters_take_turns_and_a_banner_follows_each_pass()
    {
        Host.Tap("Spider");
        var game = Get<GameController>("Main Camera");
        Assert.True(game.efx1.enabled && !game.efx2.enabled);
        // 302 frames is just over 10 seconds at 1/30 s a frame.
        Frames(302);
        Assert.True(game.efx2.enabled && !game.efx1.enabled);
        Assert.DoesNotContain("Ad: banner", log.ToString());
        Frames(300);
        Assert.Contains("Ad: banner", log.ToString());
        Assert.True(game.efx1.enabled && !game.efx2.enabled);
    }

    [Theory]
    [InlineData(1, "efx3", "efx4", "efx5")]
    [InlineData(2, "efx6", "efx7", "efx8")]
    public void Robot_eye_other_cases_take_three_filters_in_turn(int numEys, string a, string b, string c)
    {
        Before(2, () => Get<GameController>("Main Camera").numEys = numEys);
        Host.Tap("Spider");
        var game = Get<GameController>("Main Camera");
        Func<string, bool> on = f => ((Behaviour)typeof(GameController).GetField(f).GetValue(game)).enabled;
        Assert.True(on(a) && !on(c));
        // 272 frames is just over 9 seconds; each later 270 is exactly 9.
        Frames(272);
        Assert.True(on(b) && !on(a));
        Frames(270);
        Assert.True(on(c) && !on(b));
        Frames(270);
        Assert.Contains("Ad: banner", log.ToString());
        Assert.True(on(a) && !on(c));
    }

    [Fact]
    public void Turn_toggles_a_light_tint_and_every_ninth_press_shows_a_video()
    {
        Host.Tap("Spider");
        // The first press turns the tint on with every channel between 0.5 and 1.
        Host.Tap("Turn");
        Assert.True(Active("Tint"));
        var color = Get<Image>("Tint").color;
        Assert.All(new[] { color.r, color.g, color.b }, v => Assert.InRange(v, 0.5f, 1));
        // Eight presses in all leave the tint off again; the ninth brings the video.
        for (int i = 0; i < 7; i++) Host.Tap("Turn");
        Assert.False(Active("Tint"));
        Assert.DoesNotContain("Ad: video", log.ToString());
        Host.Tap("Turn");
        Assert.Contains("Ad: video", log.ToString());
    }

    [Fact]
    public void Hands_show_the_saved_modes_hand()
    {
        Enter("Hulk");
        Assert.True(Active("Hulk hand"));
        Assert.False(Active("Spider hand") || Active("Bat hand"));
    }

    [Fact]
    public void Hands_with_handheroandspiderhero_show_the_modes_sprite_instead()
    {
        Before(2, () => Get<SpiderController>("Hands").handheroandspiderhero = true);
        Enter("Bat");
        Assert.Equal("bat", Get<Image>("Hands").sprite.name);
        Assert.False(Active("Bat hand"));
    }

    [Fact]
    public void Mode_outside_0_to_2_leaves_vr_and_the_hands_alone()
    {
        // Mode 3 has no button, so Play is called directly and one frame applies the scene change.
        PlayerPrefs.SetInt("vr", 7);
        Get<OpenVRController>("Menu").Play(3);
        Engine.Frame();
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(7, PlayerPrefs.GetInt("vr"));
        Assert.False(Active("Spider hand") || Active("Hulk hand") || Active("Bat hand"));
    }

    [Fact]
    public void Web_fills_out_and_back_in_half_a_second_ignoring_taps()
    {
        Host.Tap("Spider");
        Host.Tap("Web");
        var web = Get<Image>("Spider hand");
        // With Tap's own frame that is 8 frames, and the fill has turned round (fillOrigin 1); the
        // tap below adds 1 more and the next 5 make 14, still above 0, so the 15th frame, half a
        // second, ends it.
        Frames(7);
        Assert.Equal(1, web.fillOrigin);
        Host.Tap("Web");
        Frames(5);
        Assert.True(web.fillAmount > 0);
        Engine.Frame();
        Assert.Equal(0, web.fillAmount);
        Assert.Equal(0, web.fillOrigin);
    }

    [Fact]
    public void Punch_rises_fast_to_67_and_falls_slowly_to_minus_63_ignoring_taps()
    {
        Enter("Hulk");
        Host.Tap("Punch");
        // Tap's frame plus 5 make 6 frames to reach 67; 20 more (27 in all) still leave it above
        // -63, and 32 frames land it at -63.
        Frames(5);
        Assert.True(Position("Hulk hand").y >= 67);
        Host.Tap("Punch");
        Frames(20);
        Assert.True(Position("Hulk hand").y > -63);
        Frames(5);
        Assert.InRange(Position("Hulk hand").y, -64, -63);
    }

    [Fact]
    public void Shuriken_throw_flies_up_spinning_then_resets()
    {
        Enter("Bat");
        Host.Tap("Throw");
        Assert.Equal("throw", Get<Image>("Bat hand").sprite.name);
        Assert.True(Active("Shuriken"));
        Assert.True(Position("Bat hand").y > 0);
        Assert.Contains("turned", Get<RectTransform>("Bat hand").ToString());
        Frames(23);
        Assert.Equal("rest", Get<Image>("Bat hand").sprite.name);
        Assert.False(Active("Shuriken"));
        // RectTransform prints no size or turn when they are zero, so this exact text means
        // position and angle are both back to zero.
        Assert.Equal("at (0, 0)", Get<RectTransform>("Bat hand").ToString());
    }

    [Fact]
    public void Game_Levels_button_opens_the_level_select()
    {
        Host.Tap("Spider");
        Host.Tap("Levels");
        Assert.Equal("Levels", Engine.scene);
    }

    [Fact]
    public void Level_select_numbers_its_buttons_with_stars_and_back_returns_to_start()
    {
        Host.Tap("Spider");
        Host.Tap("Levels");
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal(i, Get<SCL_Button>("Level " + i).levelAttached);
            Assert.True(Active("Stars " + i));
        }
        Assert.True(GameParameters.useStarsSystem);
        Host.Command("back");
        Assert.Equal("Start", Engine.scene);
    }

    [Fact]
    public void Level_select_without_goLevels_removes_itself()
    {
        // GameParameters survives Boot, so the flag is reset here to prove the scene never sets
        // it.
        GameParameters.useStarsSystem = false;
        Before(1, () => Host.Set(Get<SC_Levels>("Level select"), "goLevels", null));
        Host.Tap("Spider");
        Host.Tap("Levels");
        // The level select is expected to remove its own component, which Destroy does at once.
        Assert.Null(Get<SC_Levels>("Level select"));
        Assert.False(GameParameters.useStarsSystem || Active("Stars 1"));
    }

    [Fact]
    public void Loading_shows_each_promo_half_a_second_then_opens_the_level()
    {
        Host.Tap("Spider");
        Host.Tap("Levels");
        Host.Tap("Level 2");
        Assert.Equal(2, GameParameters.currentLevel);
        Assert.Equal("promo 1", Get<Image>("Promo").sprite.name);
        // 15 frames are half a second, when the second promo shows.
        Frames(15);
        Assert.Equal("promo 2", Get<Image>("Promo").sprite.name);
        // 60 frames in all, two seconds, still leave the Loading scene open; the next frame
        // switches to Game.
        Frames(45);
        Assert.Equal("Loading", Engine.scene);
        Engine.Frame();
        Assert.Equal("Game", Engine.scene);
    }
}
