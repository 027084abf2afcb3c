using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The engine's part: launches the game at M2f, turns the player's input lines into frames of
/// input, and tells what changed on screen.
/// </summary>
public static class Game
{
    public static TextWriter output = Console.Out;
    static Dictionary<string, string> screen = new Dictionary<string, string>();
    // The scripts' static fields as they stand when the game is loaded.
    static List<(FieldInfo, object)> statics;

    /// <summary>A new launch: the scripts' statics as at load, the PlayerPrefs file read, M2f loaded.</summary>
    public static void Launch(string prefsFile)
    {
        Engine.Reset();
        if (statics == null)
        {
            statics = new List<(FieldInfo, object)>();
            foreach (Type type in typeof(MenuScript).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.IsDefined(typeof(CompilerGeneratedAttribute))))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, f.GetValue(null)));
            }
        }
        foreach (var (field, value) in statics) field.SetValue(null, value);
        Scenes.Register();
        Engine.log = output;
        Engine.levelLoaded = (name, built) => output.WriteLine(built ? "== level " + name : "== level " + name + " (no scene for it yet: empty)");
        PlayerPrefs.Open(prefsFile);
        screen = new Dictionary<string, string>();
        Engine.Load("M2f");
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0 && !Engine.quit; i--) Engine.Step();
    }

    static void Frame()
    {
        if (!Engine.quit) Engine.Step();
    }

    /// <summary>Any live object by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.Live().FirstOrDefault(g => g.name == name);
    }

    /// <summary>A finger pressed and lifted at a point of the screen, then a frame for the screen to answer.</summary>
    public static void TapAt(Vector2 point)
    {
        Input.SetTouch(TouchPhase.Began, point);
        Frame();
        Input.SetTouch(TouchPhase.Ended, point);
        Frame();
        Frame();
    }

    public static bool Tap(string name)
    {
        GameObject go = Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        if (go == null) return false;
        GUITexture gui = go.GetComponent<GUITexture>();
        if (gui != null)
        {
            Rect r = gui.pixelInset;
            TapAt(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
            return true;
        }
        // The engine's mouse picking: the object under the finger gets OnMouseDown and OnMouseUp;
        // an object scaled to nothing is not under it.
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.localScale.x == 0) return false;
        Engine.SendMessage(go, "OnMouseDown");
        Frame();
        Engine.SendMessage(go, "OnMouseUp");
        Frame();
        Frame();
        return true;
    }

    public static void Swipe(string direction)
    {
        var from = new Vector2(300, 500);
        var to = direction switch
        {
            "left" => new Vector2(100, 500),
            "right" => new Vector2(500, 500),
            "up" => new Vector2(300, 700),
            _ => new Vector2(300, 300),
        };
        Input.SetTouch(TouchPhase.Began, from);
        Frame();
        Input.SetTouch(TouchPhase.Moved, to);
        Frame();
        Input.SetTouch(TouchPhase.Ended, to);
        Frame();
    }

    /// <summary>One input line, as README gives them; returns false for a line it does not know.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        bool known = true;
        switch (words[0])
        {
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "tap": if (!Tap(arg)) output.WriteLine("nothing named " + arg + " on screen"); break;
            case "swipe": Swipe(arg); break;
            case "key": Input.PressKey(Enum.Parse<KeyCode>(arg)); Frame(); break;
            case "type": TouchScreenKeyboard.Finish(arg); Frame(); break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0); Frame(); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(arg); break;
            case "": break;
            default: known = false; output.WriteLine("unknown input: " + line); break;
        }
        ShowChanges();
        return known;
    }

    /// <summary>What the screen shows: texts, GUI textures, sprites, the health bar, dialogs' scale and the runner.</summary>
    public static Dictionary<string, string> Screen()
    {
        var shown = new Dictionary<string, string>();
        foreach (GameObject go in Engine.Live())
        {
            string hidden = go.activeInHierarchy ? "" : " (hidden)";
            if (go.GetComponent<TextMesh>() is TextMesh text) shown[go.name] = "\"" + text.text + "\"" + hidden;
            if (go.GetComponent<GUITexture>() is GUITexture gui)
                shown[go.name] = (gui.texture ? gui.texture.name : "no texture") + (gui.enabled ? hidden : " (hidden)");
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) shown[go.name] = (sprite.sprite ? sprite.sprite.name : "no sprite") + hidden;
            if (go.GetComponent<BloodBarScale>() != null) shown[go.name] = "width " + go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture);
            if (go.GetComponent<TurnOnInternet>() != null || go.GetComponent<NoInternetBG>() != null)
                shown[go.name] = "scale " + go.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
            if ((go.name == "Player" || go.name == "Jeep") && go.activeInHierarchy && go.transform.parent == null) shown["runner"] = go.name + " at " + go.transform.position;
        }
        return shown;
    }

    static void ShowChanges()
    {
        Dictionary<string, string> now = Screen();
        foreach (var item in now)
            if (!screen.TryGetValue(item.Key, out string before) || before != item.Value) output.WriteLine("  " + item.Key + ": " + item.Value);
        foreach (string gone in screen.Keys.Except(now.Keys)) output.WriteLine("  " + gone + ": gone");
        screen = now;
    }
}
