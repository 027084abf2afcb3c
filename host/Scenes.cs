using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene by name in code, as ../shared/scenes.md lists it. The scene files are not
/// written: art and sound are blank placeholders, and each UI object is named after the field that
/// links it.
/// </summary>
public static partial class Scenes
{
    static bool registered;
    // Each scene lays its GUI out in cells of its own, so a finger lifted after a level load is
    // not over a button of the next scene.
    static readonly Dictionary<string, int> firstSlot = new Dictionary<string, int>();
    static int slot, nextSlot;
    static GameObject mainCamera;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // The build order.
        Scene("M2f", M2f);
        Scene("Splash", () => Add<Spash_Script>("Splash"));
        Scene("Menu", Menu);
        Scene("AboutUs", AboutUs);
        Scene("Tutorial", Tutorial);
        Scene("GameScene", GameScene);
        Scene("GameOver", GameOver);
        Scene("LeaderBoard", LeaderBoard);
    }

    static void Scene(string name, Action build)
    {
        Engine.Scene(name, () =>
        {
            if (!firstSlot.TryGetValue(name, out slot)) firstSlot[name] = slot = nextSlot;
            mainCamera = Obj("Main Camera", tag: "MainCamera");
            mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<AspectRatio>();
            build();
            nextSlot = Math.Max(nextSlot, slot);
        });
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true, Vector3 at = default)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = at;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>A GUITexture in the next free cell of a 600 x 1000 screen, six cells a row from the top.</summary>
    static GUITexture Gui(string name, GameObject parent = null, bool active = true)
    {
        GUITexture gui = Obj(name, parent, active: active).AddComponent<GUITexture>();
        gui.pixelInset = new Rect(slot % 6 * 100 + 5, 1000 - (slot / 6 + 1) * 100 + 5, 90, 90);
        slot++;
        return gui;
    }

    /// <summary>
    /// Links each empty public field of a script: art to a blank placeholder named after the field,
    /// a GUITexture to a new GUI object named after it, a TextMesh to a new text object.
    /// </summary>
    static T Fill<T>(T script, GameObject parent = null) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture(f.Name));
            else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
            else if (f.FieldType == typeof(Sprite[])) f.SetValue(script, new[] { new Sprite(f.Name + "Up"), new Sprite(f.Name + "Down") });
            else if (f.FieldType == typeof(GUITexture)) f.SetValue(script, Gui(f.Name, parent));
            else if (f.FieldType == typeof(TextMesh)) f.SetValue(script, Add<TextMesh>(f.Name, parent));
        }
        return script;
    }

    static void M2f()
    {
        Add<M2f_Script>("M2f");
        Fill(Add<SoundPlayScript>("SoundPlayScript"));
        Add<CallingAds>("CallingAds");
    }

    static void Menu()
    {
        MenuScript menu = Fill(Add<MenuScript>("Menu"));
        menu.playButton.texture = menu.playButtonUp;
        menu.helpButton.texture = menu.helpButtonUp;
        menu.aboutButton.texture = menu.aboutUp;
        MenuExtras();
    }

    static void AboutUs()
    {
        BackScript back = Fill(Add<BackScript>("AboutUs"));
        back.backButton.texture = back.backUp;
    }
}
