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

    protected Play()
    {
        Game.output = log;
        Engine.random = new System.Random(7);
    }

    protected void Launch(params string[] savedPrefs)
    {
        File.WriteAllLines(prefs, savedPrefs);
        Game.Launch(prefs);
    }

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
