// The game's three scenes as the Unity editor's scene files hold them: the objects, their
// components with the serialized fields set, the buttons wired to the methods they call, and the
// prefabs as blank placeholders (a name, a box collider, a mover and SetInactive).
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    // The online leaderboard's address: the LEADERBOARD_URL setting, or the stand-in on this machine.
    public static string leaderboardURL = Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://127.0.0.1:5000/";

    // An asset, so it outlives the scenes.
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// Maps each scene name to its builder. Engine.Load runs the builder with waking held off, so
    /// Awake runs only once the whole scene exists and every field set below is in place.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["ScoreBoard"] = BuildScoreBoard;
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Level1"] = BuildLevel1;
    }

    /// <summary>
    /// Each GameObject joins the engine's list when it is constructed. An inactive parent also
    /// keeps its children out of play.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return New(name, parent, active).AddComponent<T>();
    }

    static Button Button(string name, GameObject parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A panel is an Image on an object that starts inactive, so the panel and everything under it
    /// stay hidden and idle until something activates it.
    /// </summary>
    static GameObject Panel(string name, GameObject parent)
    {
        return Add<Image>(name, parent, false).gameObject;
    }

    /// <summary>
    /// Engine.Collide treats the size as a box centred on the object's position, so a width of 10
    /// reaches 5 to each side.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// The prefab sits under the inactive Prefabs folder, so it never updates or collides.
    /// Instantiate copies have no parent and keep the prefab's own active flag, which is true, so
    /// the copies do run.
    /// </summary>
    static GameObject Prefab<T>(string name, GameObject folder, float width = 0.8f, float height = 0.8f) where T : MonoBehaviour, new()
    {
        GameObject prefab = New(name, folder);
        Box(prefab, width, height);
        prefab.AddComponent<T>();
        prefab.AddComponent<SetInactive>();
        return prefab;
    }

    /// <summary>
    /// StartScene gets the canvas, and this onlineHighscore fills HighscoreList once its Start has
    /// downloaded the board.
    /// </summary>
    static void BuildScoreBoard()
    {
        GameObject canvas = New("Canvas");
        StartScene start = Add<StartScene>("StartScene");
        start.canvas = canvas;
        onlineHighscore online = Add<onlineHighscore>("onlineHighscore");
        online.webURL = leaderboardURL;
        online.highscoreList = Add<Text>("HighscoreList", canvas);
        Button("Back", canvas, start.LoadMenuFromScoreBoard);
        // The AudioSource shares MenuSound's object, so it is kept or removed along with it.
        Add<MenuSound>("MenuSound").gameObject.AddComponent<AudioSource>();
    }

    static void BuildMenu()
    {
        GameObject canvas = New("Canvas");
        Menu menu = Add<Menu>("Menu");
        SettingsMenu settings = menu.gameObject.AddComponent<SettingsMenu>();
        settings.audioMixer = mixer;
        Button("Play", canvas, menu.Play);
        Button("ScoreBoard", canvas, menu.ScoreBoard);
        GameObject panel = Panel("SettingsPanel", canvas);
        // The Settings and Close buttons capture the panel and toggle it on and off. Volume and
        // Save sit inside the panel, so they can be reached only while it is shown.
        Button("Settings", canvas, () => panel.SetActive(true));
        settings.volSlider = Add<Slider>("Volume", panel);
        settings.volSlider.onValueChanged.AddListener(settings.SetVolume);
        Button("Save", panel, settings.saveButton);
        Button("Close", panel, () => panel.SetActive(false));
    }

    static void BuildLevel1()
    {
        // The prefab assets: never in play themselves.
        GameObject prefabs = New("Prefabs", null, false);
        Add<PoolManager>("PoolManager");

        UImanager ui = Add<UImanager>("UImanager");
        // PlayAd shares UImanager's object, and the Revive button calls its ShowRewardedVideo
        // directly.
        ui.pa = ui.gameObject.AddComponent<PlayAd>();
        ui.am = Add<AudioManager>("CarSound");
        ui.am.carSound = ui.am.gameObject.AddComponent<AudioSource>();
        GameObject canvas = New("Canvas");
        ui.scoreText = Add<TextMeshProUGUI>("Score", canvas);
        ui.pauseButton = Button("Pause", canvas, ui.Pause);
        GameObject page = ui.GameOverPage = Panel("GameOverPage", canvas);
        ui.currentScoreOnGameOver = Add<TextMeshProUGUI>("CurrentScore", page);
        ui.highscoreText = Add<TextMeshProUGUI>("Highscore", page);
        ui.forestMedal = Panel("ForestMedal", page);
        ui.streetMedal = Panel("StreetMedal", page);
        ui.seaMedal = Panel("SeaMedal", page);
        // ui.buttons holds Revive, Menu and Exit in this order; Replay is held on its own as an
        // object.
        ui.buttons = new[] { Button("Revive", page, ui.pa.ShowRewardedVideo), Button("Menu", page, ui.Menu), Button("Exit", page, ui.Exit) };
        ui.replayButton = Button("Replay", page, ui.Play).gameObject;
        ui.bluePanel = Panel("BluePanel", canvas);

        GameObject submit = ui.sumbitHighScorePanel = Panel("SubmitPanel", canvas);
        ui.trophyScore = Add<TextMeshProUGUI>("Trophy", submit);
        ui.sh = Add<SubmitHighscore>("SubmitHighscore");
        ui.sh.UI = ui;
        ui.sh.yourName = Add<InputField>("Name", submit);
        ui.sh.sumbitButton = Button("Submit", submit, ui.sh.GetYourName).gameObject;
        // The progress bar starts inactive, so its image and texts stay hidden and its script idle
        // until something activates it.
        ui.sh.progressbar = New("Progressbar", submit, false);
        progressbar bar = ui.sh.progressbar.AddComponent<progressbar>();
        bar.LoadingBar = Add<Image>("LoadingBar", ui.sh.progressbar).transform;
        bar.TextIndicator = Add<Text>("Percent", ui.sh.progressbar).transform;
        bar.TextLoading = Add<Text>("Loading", ui.sh.progressbar).transform;
        bar.TextLoading.GetComponent<Text>().text = "Uploading...";
        Button("Menu", submit, ui.Menu);
        // This is the scene's own onlineHighscore. Its Awake makes it the static instance, so
        // uploads started with AddNewHighscore run here. Because no list text is set, its
        // downloads only update lastNumber.
        Add<onlineHighscore>("onlineHighscore").webURL = leaderboardURL;

        GameObject car = ui.PlayerCar = New("Car");
        // The Player tag keeps the car out of Program's road summary. Its box is 0.6 by 1.2, and
        // its rotation stays frozen until a hit unfreezes it.
        car.tag = "Player";
        car.transform.position = new Vector3(0, -1.4f, 0);
        ui.cc = car.AddComponent<carController>();
        ui.cc.car = car;
        ui.cc.UI = ui;
        ui.cc.PlayerCollider = Box(car, 0.6f, 1.2f);
        ui.cc.PlayerRb = car.AddComponent<Rigidbody2D>();
        ui.cc.PlayerRb.freezeRotation = true;
        // The car has a single body, so carSelectOne.index 0 is the only valid choice.
        car.AddComponent<carSelectOne>().cars = new[] { Add<Renderer>("Body", car).gameObject };

        CarObjectManager cars = Add<CarObjectManager>("CarObjectManager");
        cars.m_objects = new List<GameObject>();
        cars.used_numbers = new List<int>();
        cars.xPositions = new List<int> { 0 };
        cars.UI = ui;
        GameObject carFolder = New("PrefabsCars", prefabs);
        // Twelve enemy car prefabs, Car1 to Car12, each the same 0.6 by 1.2 size as the player's
        // car.
        for (int i = 1; i <= 12; i++)
            Prefab<EnemyCarMove>("Car" + i, carFolder, 0.6f, 1.2f);

        TreeObjectManager trees = Add<TreeObjectManager>("TreeObjectManager");
        trees.prefabTree = Prefab<TreeMover>("Tree", prefabs);
        trees.UI = ui;
        ManObjectManager men = Add<ManObjectManager>("ManObjectManager");
        men.prefabManR = Prefab<ManMove>("ManR", prefabs, 0.4f, 0.4f);
        men.prefabManL = Prefab<ManMove>("ManL", prefabs, 0.4f, 0.4f);
        men.tom = trees;
        // The tree and men managers refer to each other: men.tom points at the tree manager, and
        // the tree manager holds the men manager's object.
        trees.ManObjectManager = men.gameObject;

        // The street, house, people, umbrella, straw house and shell managers start inactive.
        // Engine wakes only active objects, so their Awake and Start wait until something
        // activates them.
        TreeStreetObjectManager street = Add<TreeStreetObjectManager>("TreeStreetObjectManager", null, false);
        street.prefabTree = Prefab<TreeMover>("StreetTree", prefabs);
        street.UI = ui;
        trees.TreeStreetObjectManager = street.gameObject;
        HouseObjectManager houses = Add<HouseObjectManager>("HouseObjectManager", null, false);
        houses.prefabHouse = Prefab<TreeMover>("House", prefabs, 1f, 1.5f);
        houses.UI = ui;
        // The forest tree manager and the street tree manager hold the same house manager object.
        // The people manager below is shared in the same way.
        trees.HouseObjectManager = street.HouseObjectManager = houses.gameObject;
        ManStreetObjectManager people = Add<ManStreetObjectManager>("ManStreetObjectManager", null, false);
        people.manYellow = Prefab<TreeMover>("ManYellow", prefabs, 0.4f, 0.4f);
        people.manBlue = Prefab<TreeMover>("ManBlue", prefabs, 0.4f, 0.4f);
        people.manGrey = Prefab<TreeMover>("ManGrey", prefabs, 0.4f, 0.4f);
        people.roadBlock = Prefab<TreeMover>("RoadBlock", prefabs);
        trees.ManStreetObjectManager = street.ManStreetObjectManager = people.gameObject;

        UmbrellaObjectManager umbrellas = Add<UmbrellaObjectManager>("UmbrellaObjectManager", null, false);
        umbrellas.umbrellas = new[] { Prefab<TreeMover>("Umbrella1", prefabs), Prefab<TreeMover>("Umbrella2", prefabs) };
        StrawHouseObjectManager straw = Add<StrawHouseObjectManager>("StrawHouseObjectManager", null, false);
        straw.strawHouses = new[] { Prefab<TreeMover>("StrawHouse1", prefabs), Prefab<TreeMover>("StrawHouse2", prefabs), Prefab<TreeMover>("StrawHouse3", prefabs) };
        ShellObjectManager shells = Add<ShellObjectManager>("ShellObjectManager", null, false);
        shells.Shell = Prefab<TreeMover>("Shell", prefabs, 0.4f, 0.4f);
        street.UmbrellaObjectManager = umbrellas.gameObject;
        street.StrawHouseManager = straw.gameObject;
        street.ShellObjectManager = shells.gameObject;

        // The forest road in view, the street road above it and the sea road above that.
        trackMove road = Add<trackMove>("Road");
        // A Renderer on an object with no parent makes each road show in Program's backgrounds
        // line.
        road.gameObject.AddComponent<Renderer>();
        road.UI = ui;
        // Both lights start inactive, so Program's lights line stays empty until something
        // activates one.
        road.lightStreet = Add<Light>("LightStreet", null, false);
        TrackMoveStreet roadStreet = Add<TrackMoveStreet>("RoadStreet", null, false);
        roadStreet.gameObject.AddComponent<Renderer>();
        roadStreet.transform.position = new Vector3(0, 10.5f, 0);
        // The street and sea roads take the Speed value the forest road has at this point.
        roadStreet.Speed = road.Speed;
        roadStreet.UI = ui;
        roadStreet.lightSee = Add<Light>("LightSea", null, false);
        TrackMoveSee roadSea = Add<TrackMoveSee>("RoadSea", null, false);
        roadSea.gameObject.AddComponent<Renderer>();
        roadSea.transform.position = new Vector3(0, 21f, 0);
        roadSea.Speed = road.Speed;
        roadSea.UI = ui;
        road.backgroundStreet = roadStreet.gameObject;
        road.backgroundSee = roadStreet.trackMoveSee = roadSea.gameObject;

        // The SetInactive tag keeps the border out of Program's road summary. Its 10 by 1 box at y
        // -7 spans x from -5 to 5, wider than the car's clamped range. A 0.8-high clone at y -6.2
        // overlaps it, because 0.8 * 2 = 1.6 is less than 1 + 0.8.
        GameObject border = New("Border");
        border.tag = "SetInactive";
        border.transform.position = new Vector3(0, -7f, 0);
        Box(border, 10f, 1f);
    }
}
