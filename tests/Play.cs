using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the host's game with its own PlayerPrefs file and plays input lines as the player does.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter log = new StringWriter();
    protected static readonly string scores = Path.Combine(Path.GetTempPath(), "scores-" + Guid.NewGuid().ToString("N"));
    /// <summary>The score server stand-in, which the scripts reach through http_proxy.</summary>
    protected static readonly ScoreServer server;

    static Play()
    {
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new ScoreServer(port, scores);
        server.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
    }

    protected Play()
    {
        Game.output = log;
        Engine.random = new System.Random(7);
    }

    protected void Launch(params string[] savedPrefs)
    {
        File.WriteAllLines(prefs, savedPrefs);
        File.WriteAllText(scores, "");
        Game.Launch(prefs);
    }

    /// <summary>A launch with the tutorial done, into GameScene from the menu.</summary>
    protected void PlayGame(params string[] savedPrefs)
    {
        Launch(savedPrefs.Append("Tutorial=5").ToArray());
        Do("wait 6", "tap playButton", "wait 0.1");
        Assert.Equal("GameScene", Level);
    }

    /// <summary>The road obstacles' and enemies' pending spawns called off and their generators stopped, so that the runner lives on or a test places its own.</summary>
    protected static void ClearRoad()
    {
        Script<Obstacles_Vehicle>().CancelInvoke("Obstacles_Func");
        Find("Obstacles_Vehicles").SetActive(false);
        Script<EnemyGenerator>().CancelInvoke("GeneratorFunc");
        Find("EnemyGenerator").SetActive(false);
    }

    protected static GameObject[] Clones(string prefab) { return Engine.Live().Where(g => g.name == prefab + "(Clone)").ToArray(); }
    protected static bool Shown(string name) { return Find(name).activeInHierarchy; }
    protected static Vector3 At(string name) { return Find(name).transform.position; }
    protected static bool Triggered(string name, string trigger) { return Find(name).GetComponent<Animator>().triggers.Contains(trigger); }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Assert.True(Game.Run(line), line);
    }

    protected static string Level { get { return Application.loadedLevelName; } }
    protected static GameObject Find(string name) { return Game.Find(name); }
    protected static string Texture(string gui) { return Find(gui).GetComponent<GUITexture>().texture?.name; }
    protected static T Script<T>() where T : Component
    {
        return Engine.Live().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public void Dispose() { File.Delete(prefs); }
}
