/*
 * Runs the whole game through the Game helper and checks what a player would see: scenes, music,
 * settings, scoring, steering, traffic, pooled scenery, stage changes, crashes, revives and the
 * online leaderboard. Each test begins with Game.Start or Game.Level1, which reset the engine's
 * static state. It then moves time on with typed commands such as click, wait, steer, slide and
 * type, or by calling Engine.Frame directly, and reads the results from engine objects and
 * components. Tests that need the leaderboard open it with Game.Board in a using block, so the
 * listener closes when the test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests
{
    [Fact]
    public void Start_goes_to_the_menu_with_its_music()
    {
        // Start loads ScoreBoard and runs a single frame, so this shows that the scene moves on to
        // Menu by itself with its music already playing.
        Game.Start();
        Assert.Equal("Menu", Game.Scene);
        Assert.True(MenuSound.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Menu_plays_and_opens_the_scoreboard_until_back()
    {
        using HttpListener board = Game.Board(("ann", 5), ("bob", 9));
        Game.Start();
        Game.Do("click ScoreBoard", "wait 1");
        Assert.Equal("ScoreBoard", Game.Scene);
        // The two entries are posted in rising order of score, so the list must reorder them,
        // putting bob first, one line per entry.
        Assert.Equal("1. bob - 9\n2. ann - 5\n", Game.Named("HighscoreList").GetComponent<Text>().text);
        // Exactly one MenuSound may exist once ScoreBoard is open, so the menu's music object is
        // not doubled by the change of scene.
        Assert.Single(Engine.objects, o => o.name == "MenuSound");
        Game.Do("click Back");
        Assert.Equal("Menu", Game.Scene);
        Game.Do("click Play");
        Assert.Equal("Level1", Game.Scene);
        Assert.False(MenuSound.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Settings_volume_is_live_saved_and_restored()
    {
        Game.Start();
        Game.Do("click Settings", "slide Volume 0.3");
        // The slider change must reach the mixer at once, before any save.
        Assert.True(Scenes.mixer.GetFloat("volume", out float volume) && volume == 0.3f);
        // 0.8 is set but never saved, so leaving for ScoreBoard and coming back must restore the
        // saved 0.3 to both the slider and the mixer.
        Game.Do("click Save", "slide Volume 0.8", "click ScoreBoard", "click Back", "wait 0.1");
        Assert.Equal(0.3f, Object.FindObjectOfType<SettingsMenu>().volSlider.value);
        Assert.True(Scenes.mixer.GetFloat("volume", out volume) && volume == 0.3f);
    }

    [Fact]
    public void Driving_counts_the_score_and_steers_within_the_screen()
    {
        UImanager ui = Game.Level1();
        Game.Do("wait 1.9");
        // The score reads 0 at 1.9 s and 1 at 2.1 s, so the first point lands between those times;
        // the second has come by 2.7 s.
        Assert.Equal("0", ui.scoreText.text);
        Game.Do("wait 0.2");
        Assert.Equal("1", ui.scoreText.text);
        Game.Do("wait 0.6");
        Assert.Equal("2", ui.scoreText.text);
        Game.Do("steer right", "wait 0.2");
        // Holding right for 0.2 s must put x between 0.5 and 1.5, while two more seconds leave it
        // at exactly 2.5 and three seconds of left give exactly -2.5, so x is clamped to ±2.5.
        Assert.InRange(ui.PlayerCar.transform.position.x, 0.5f, 1.5f);
        Game.Do("wait 2");
        Assert.Equal(2.5f, ui.PlayerCar.transform.position.x);
        Game.Do("steer left", "wait 3");
        Assert.Equal(-2.5f, ui.PlayerCar.transform.position.x);
    }

    [Fact]
    public void Traffic_comes_down_the_road_singly_or_in_pairs_and_goes_at_the_border()
    {
        UImanager ui = Game.Level1();
        ui.score = 250;
        int singles = 0, pairs = 0;
        // The loop runs 1200 frames, checking each one; a car with y exactly 8 counts as spawned
        // that frame, and a frame with one such car is a single, while a frame with two is a pair.
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            Engine.Frame();
            GameObject[] cars = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<EnemyCarMove>() != null).ToArray();
            Assert.All(cars, c => Assert.InRange(c.transform.position.x, -1.6f, 1.6f));
            Assert.All(cars, c => Assert.InRange(c.transform.position.y, -6.2f, 8f));
            int spawned = cars.Count(c => c.transform.position.y == 8f);
            Assert.InRange(spawned, 0, 2);
            singles += spawned == 1 ? 1 : 0;
            pairs += spawned == 2 ? 1 : 0;
        }
        Assert.True(singles > 0 && pairs > 0, singles + " singles, " + pairs + " pairs");
        // Some enemy car must lie below -5.9 and be inactive, so cars past the bottom border stay
        // in the scene switched off.
        Assert.Contains(Engine.objects, o => o.GetComponent<EnemyCarMove>() != null && o.transform.position.y < -5.9f && !o.activeSelf);
    }

    [Fact]
    public void Pool_reuses_its_oldest_object_and_ignores_unpooled_prefabs()
    {
        Game.Level1();
        GameObject cone = new GameObject("Cone");
        PoolManager.instance.CreatePool(cone, 2);
        for (int x = 1; x <= 3; x++)
            PoolManager.instance.ReuseObject(cone, new Vector3(x, 0, 0), Quaternion.identity);
        // Worked through: the pool holds two cones, the first two calls place them at x 1 and 2,
        // and the third must move the cone at 1 to 3. Read in Engine.objects order, that gives 3
        // then 2.
        Assert.Equal(new[] { 3f, 2f }, Game.OnRoad("Cone").Select(c => c.transform.position.x));
        // A prefab with no pool made for it must place nothing.
        PoolManager.instance.ReuseObject(new GameObject("Loose"), Vector3.up, Quaternion.identity);
        Assert.Empty(Game.OnRoad("Loose"));
    }

    [Fact]
    public void Forest_has_trees_both_sides_faster_by_score_and_people()
    {
        UImanager ui = Game.Level1();
        TreeObjectManager trees = Object.FindObjectOfType<TreeObjectManager>();
        Game.Do("wait 3");
        Assert.Contains(Game.OnRoad("Tree"), t => t.transform.position.x < 0);
        Assert.Contains(Game.OnRoad("Tree"), t => t.transform.position.x > 0);
        Assert.NotEmpty(Game.OnRoad("ManL"));
        Game.Do("wait 3");
        Assert.NotEmpty(Game.OnRoad("ManR"));
        // The tree delays fall with score: 1 at the start, 0.5 at 100 and one third at 200, which
        // fits one divided by one plus score over 100.
        Assert.Equal(1f, trees.treeDelayTimerL);
        ui.score = 100;
        Game.Do("wait 0.05");
        Assert.Equal(0.5f, trees.treeDelaytimerR);
        ui.score = 200;
        Game.Do("wait 0.05");
        Assert.Equal(1f / 3f, trees.treeDelayTimerL);
    }

    [Fact]
    public void Street_stage_takes_over_from_298_to_305()
    {
        UImanager ui = Game.Level1();
        // Starting at 298 must swap the forest managers for the street ones within one short wait.
        ui.score = 298;
        Game.Do("wait 0.05");
        Assert.False(Game.Shown("TreeObjectManager") || Game.Shown("ManObjectManager"));
        Assert.True(Game.Shown("TreeStreetObjectManager") && Game.Shown("HouseObjectManager") && Game.Shown("ManStreetObjectManager"));
        Game.Do("wait 6.5");
        Assert.True(ui.score >= 305);
        // Each street prefab needs an active copy below y 7.9 by the time the score has passed
        // 305.
        foreach (string prefab in new[] { "StreetTree", "House", "ManYellow", "ManBlue", "ManGrey" })
            Assert.Contains(Game.OnRoad(prefab), o => o.transform.position.y < 7.9f);
        // The forest road must be gone and the street road settled at or below y 0.1, with the
        // street light on.
        Assert.Null(Game.Named("Road"));
        Assert.True(Game.Named("RoadStreet").transform.position.y <= 0.1f);
        Assert.True(Game.Shown("LightStreet"));
    }

    [Fact]
    public void Sea_stage_takes_over_from_598_to_605()
    {
        UImanager ui = Game.Level1();
        ui.score = 598;
        Game.Do("wait 0.1");
        Assert.False(Game.Shown("TreeStreetObjectManager") || Game.Shown("HouseObjectManager") || Game.Shown("ManStreetObjectManager"));
        Game.Do("wait 6.5");
        Assert.True(ui.score >= 605);
        foreach (string prefab in new[] { "Umbrella", "StrawHouse", "Shell" })
        {
            // Names are matched by prefix, so clones of StrawHouse1 to 3 all count, and each kind
            // must show on both sides of the road.
            GameObject[] shown = Engine.objects.Where(o => o.name.StartsWith(prefab) && o.activeInHierarchy && o.transform.position.y < 7.9f).ToArray();
            Assert.Contains(shown, o => o.transform.position.x < 0);
            Assert.Contains(shown, o => o.transform.position.x > 0);
        }
        Assert.Null(Game.Named("RoadStreet"));
        Assert.True(Game.Named("RoadSea").transform.position.y <= 0.1f);
        Assert.True(Game.Shown("LightSea"));
        // Only the third straw house stands closer in; the others keep their sides' x after it.
        for (int frame = 0; frame < 30 * 60; frame++)
        {
            Engine.Frame();
            // Floats are compared exactly, so the houses may not drift from these x values on any
            // of the 1800 frames.
            Assert.All(Game.OnRoad("StrawHouse1").Concat(Game.OnRoad("StrawHouse2")), o => Assert.Contains(o.transform.position.x, new[] { -2.4f, 2.35f }));
            Assert.All(Game.OnRoad("StrawHouse3"), o => Assert.Contains(o.transform.position.x, new[] { -2.27f, 2.27f }));
        }
    }

    [Fact]
    public void Crash_shows_the_game_over_page_and_keeps_the_best_score()
    {
        UImanager ui = Game.Level1(crashes: true);
        ui.score = 30;
        Game.Crash(ui);
        Assert.True(Game.Shown("GameOverPage"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(ui.am.carSound.isPlaying);
        Assert.Equal("Best: 30", ui.highscoreText.text);
        Game.Do("wait 1");
        // The score on the page is checked only after a one-second wait, made while the time scale
        // is still 0.
        Assert.Equal("Score: 30", ui.currentScoreOnGameOver.text);

        Game.Do("click Replay", "wait 0.05");
        ui = Object.FindObjectOfType<UImanager>();
        // A lower second score must leave both the shown best and the saved Highscore pref at 30.
        ui.score = 10;
        Game.Crash(ui);
        Assert.Equal("Best: 30", ui.highscoreText.text);
        Assert.Equal(30f, PlayerPrefs.GetFloat("Highscore"));
    }

    [Fact]
    public void Crash_shows_the_medal_for_the_score()
    {
        string[] medals = { "ForestMedal", "StreetMedal", "SeaMedal" };
        // The cases are boundary pairs: under 100 gives no medal, 100 to 299 forest, 300 to 599
        // street, and 600 or more sea. Joining the names of every shown medal and comparing the
        // result to one name also proves that no two are shown together.
        foreach ((int score, string medal) in new[] { (99, ""), (100, "ForestMedal"), (299, "ForestMedal"), (300, "StreetMedal"), (599, "StreetMedal"), (600, "SeaMedal") })
        {
            // Each case starts a fresh level, so medals from the previous case cannot carry over.
            UImanager ui = Game.Level1(crashes: true);
            ui.score = score;
            Game.Crash(ui);
            Assert.Equal(medal, string.Concat(medals.Where(Game.Shown)));
        }
    }

    [Fact]
    public void Revive_after_the_ad_resets_the_car_untouchable_and_blinking()
    {
        UImanager ui = Game.Level1(crashes: true);
        // The car is moved off centre first, so the revive visibly resets x to 0 while keeping y
        // at -1.4.
        ui.PlayerCar.transform.position = new Vector3(1f, -1.4f, 0);
        Game.Crash(ui);
        Game.Do("click Revive");
        // The renderer checked belongs to the selected car, taken from carSelectOne's list at its
        // current index.
        Renderer body = carSelectOne.characterList[carSelectOne.index].GetComponent<Renderer>();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ui.am.carSound.isPlaying);
        Assert.False(Game.Shown("GameOverPage"));
        Assert.Equal((0f, -1.4f), (ui.PlayerCar.transform.position.x, ui.PlayerCar.transform.position.y));
        Assert.True(ui.cc.PlayerRb.freezeRotation);
        Game.Do("wait 0.1");
        // Blinking means hidden at 0.1 s and shown again by 0.5 s, while the collider stays off
        // until some point before 4.1 s.
        Assert.False(body.enabled);
        Game.Do("wait 0.4");
        Assert.True(body.enabled);
        Assert.False(ui.cc.PlayerCollider.enabled);
        Game.Do("wait 3.6");
        Assert.True(ui.cc.PlayerCollider.enabled);
    }

    [Fact]
    public void Second_crash_above_the_board_submits_name_and_score()
    {
        using HttpListener board = Game.Board(("ann", 5));
        UImanager ui = Game.Level1(crashes: true);
        Game.Crash(ui);
        // The first crash must not offer the submit panel.
        Assert.False(Game.Shown("SubmitPanel"));
        // The 4.1 s wait lets the revived car become touchable again, as the revive test shows it
        // is by then.
        Game.Do("click Revive", "wait 4.1");
        // 50 beats the board's only entry, which is 5.
        ui.score = 50;
        Game.Crash(ui);
        Assert.True(Game.Shown("SubmitPanel"));
        Assert.Equal(ui.score.ToString(), ui.trophyScore.text);
        Game.Do("type Name Zoe Q", "click Submit");
        Assert.True(Game.Shown("Progressbar"));
        Game.Do("wait 1");
        // One second after Submit, the progress text must read 30%.
        Assert.Equal("30%", Game.Named("Percent").GetComponent<Text>().text);
        Game.Do("wait 3", "click Menu", "click ScoreBoard", "wait 0.1");
        // ann's entry follows on the next line, so only the start of the list is compared.
        Assert.StartsWith("1. Zoe Q - " + ui.score + "\n", Game.Named("HighscoreList").GetComponent<Text>().text);
    }

    [Fact]
    public void Last_number_is_the_tenth_score_or_zero()
    {
        // Eleven entries score 10 to 110, and counting down from the top the tenth is 20, so
        // lastNumber must be 20; a board of three has no tenth and gives 0.
        using (Game.Board(Enumerable.Range(1, 11).Select(i => ("p" + i, i * 10)).ToArray()))
        {
            Game.Level1();
            Game.Do("wait 0.05");
            Assert.Equal(20, onlineHighscore.lastNumber);
        }
        using (Game.Board(("a", 30), ("b", 20), ("c", 10)))
        {
            Game.Level1();
            Game.Do("wait 0.05");
            Assert.Equal(0, onlineHighscore.lastNumber);
        }
    }

    [Fact]
    public void Buttons_pause_replay_menu_and_exit()
    {
        UImanager ui = Game.Level1(crashes: true);
        Game.Do("click Pause");
        // Pause toggles the game: the first click stops time and the car sound, and the second
        // brings both back.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(ui.am.carSound.isPlaying);
        Game.Do("click Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ui.am.carSound.isPlaying);

        Game.Crash(ui);
        Game.Do("click Replay", "wait 2.1");
        Assert.Equal("Level1", Game.Scene);
        // After 2.1 s of the replayed level the score must be 1, which matches the first point's
        // timing in the driving test.
        Assert.Equal(1, Object.FindObjectOfType<UImanager>().score);
        Game.Crash(Object.FindObjectOfType<UImanager>());
        Game.Do("click Menu");
        Assert.Equal("Menu", Game.Scene);
        Assert.True(MenuSound.Instance.GetComponent<AudioSource>().isPlaying);

        // Through the start itself: the car drives into the roadside, and Exit ends the program.
        Engine.Reset();
        // Menu.onClick is static, so it is cleared here by hand, as Game.Start does.
        Menu.onClick = false;
        // Output is captured and the commands are fed through standard input so that Program.Main
        // runs as it would from a terminal; standard output is restored afterwards so that later
        // tests still print.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("click Play\nsteer right\nwait 5\nclick Exit\nwait 1\n"));
        Program.Main();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.True(Engine.quit);
        Assert.Equal(5, Regex.Matches(output.ToString(), "^== ", RegexOptions.Multiline).Count);
    }
}
