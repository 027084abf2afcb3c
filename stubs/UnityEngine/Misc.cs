// Stand-in for the Unity engine (not rebuilt here): time, input device, application and levels,
// PlayerPrefs, logging, WWW, GUI and the state-only components. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, X }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor,
        IPhonePlayer, Android, LinuxPlayer, WP8Player
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The input device: the host sets what the player does this frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseDown, mouseHeld, mouseUp;
        static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration;

        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>A touch this frame; as in Unity it also drives the mouse.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touches.Add(new Touch { phase = phase, position = position });
            mousePosition = position;
            mouseDown = phase == TouchPhase.Began;
            mouseUp = phase == TouchPhase.Ended;
            mouseHeld = !mouseUp;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            touches.Clear();
            if (mouseUp) mouseHeld = false;
            mouseDown = mouseUp = false;
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal") return 0;
            // Only the arrow keys count, and the value jumps straight to 1 or -1, unlike Unity's
            // default Horizontal axis, which also reads A and D and ramps by its sensitivity and
            // gravity.
            return keys.Contains(KeyCode.RightArrow) ? 1 : keys.Contains(KeyCode.LeftArrow) ? -1 : 0;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName { get { return Engine.loadedLevel; } }
        public static int loadedLevel { get { return Engine.SceneIndex(Engine.loadedLevel); } }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// A build index with no scene throws here, unlike Unity, which logs an error and loads
        /// nothing.
        /// </summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = Engine.SceneName(index); }
        public static void Quit() { Engine.Quit(); }
    }

    /// <summary>Kept in a file that the host names, written through on every SetInt.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            if (values.TryGetValue(key, out int old) && old == value) return;
            values[key] = value;
            // The file is rewritten on each changed value, unlike Unity, which writes PlayerPrefs
            // to disk on Save or on quit.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.log.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public class UnityException : Exception { }

    [AttributeUsage(AttributeTargets.All)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// A GET request; the standard http_proxy setting applies. The network is taken as instant in
    /// game time: the request is done when the WWW is made, so requests reach a server in the order made.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string error { get; private set; }
        public string text { get; private set; } = "";

        public WWW(string url)
        {
            Get(url).Wait();
        }

        async Task Get(string url)
        {
            try
            {
                using HttpResponseMessage answer = await client.GetAsync(url).ConfigureAwait(false);
                text = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
                error = answer.IsSuccessStatusCode ? null : (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Spaces become %20, unlike Unity's EscapeURL, which writes them as +.
        /// </summary>
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }

    public class Texture : Object { public Texture(string name) : base(name) { } }
    public class Sprite : Object { public Sprite(string name) : base(name) { } }
    public class AudioClip : Object { public AudioClip(string name) : base(name) { } }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public class GUIElement : Behaviour
    {
        /// <summary>Screen pixels, laid out by the host.</summary>
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) { return gameObject.activeInHierarchy && enabled && pixelInset.Contains(screenPosition); }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
    }

    public class TextMesh : Component { public string text = ""; }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Camera : Component { public float aspect; }
    public class ParticleEmitter : Component { public bool emit; }

    /// <summary>Keeps state only: the triggers set in order, the bools that are on, and the speed.</summary>
    public class Animator : Component
    {
        public List<string> triggers = new List<string>();
        public List<string> boolsOn = new List<string>();
        public float speed = 1f;

        public void SetTrigger(string name) { triggers.Add(name); }

        public void SetBool(string name, bool value)
        {
            boolsOn.Remove(name);
            if (value) boolsOn.Add(name);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1f;
        /// <summary>
        /// Stays true until Stop or Pause, unlike Unity, where a source that is not looping stops
        /// playing when its clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    public class TouchScreenKeyboard
    {
        static TouchScreenKeyboard open;
        public string text = "";
        public bool done;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
        {
            return open = new TouchScreenKeyboard { text = text };
        }

        /// <summary>The player finishes typing on the open keyboard.</summary>
        public static void Finish(string text)
        {
            if (open == null) return;
            open.text = text;
            open.done = true;
            open = null;
        }
    }
}
