using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the program as example/ does: its scenes, its frame loop and its typed commands.</summary>
static class Game
{
    // A fresh program: the first scene, which goes to the menu by itself.
    public static void Start()
    {
        Engine.Reset();
        Menu.onClick = false;
        onlineHighscore.lastNumber = 0;
        Scenes.Register();
        Engine.Load("ScoreBoard");
        Engine.Frame();
    }

    // A running Level1. Unless crashes are wanted, the car can't be hit; when they are, only the
    // test's own cars come down.
    public static UImanager Level1(bool crashes = false)
    {
        Start();
        Do("click Play");
        Engine.Frame();
        UImanager ui = Object.FindObjectOfType<UImanager>();
        ui.cc.PlayerCollider.enabled = crashes;
        Named("CarObjectManager").SetActive(!crashes);
        return ui;
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Program.Do(line);
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Named(string name) => Engine.objects.LastOrDefault(o => o.name == name);

    public static bool Shown(string name) => Named(name)?.activeInHierarchy == true;

    public static GameObject[] OnRoad(string prefab) => Engine.objects.Where(o => o.name == prefab + "(Clone)" && o.activeInHierarchy).ToArray();

    // An enemy car from the pool, placed just above the player's car.
    public static void Crash(UImanager ui)
    {
        PoolManager.instance.ReuseObject(Named("Car1"), ui.PlayerCar.transform.position + new Vector3(0, 1.3f, 0), Quaternion.Euler(0, 0, 180));
        Do("wait 0.05");
    }

    // The leaderboard stand-in on a free loopback port, holding the given entries.
    public static HttpListener Board(params (string name, int score)[] entries)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Scenes.leaderboardURL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener server = Leaderboard.Serve(Scenes.leaderboardURL);
        using HttpClient client = new HttpClient();
        foreach ((string name, int score) in entries)
            client.GetStringAsync(Scenes.leaderboardURL + "add/" + name + "/" + score).Wait();
        return server;
    }
}
