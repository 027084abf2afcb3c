// Stand-in for the Unity engine (not rebuilt here): the player loop, messages, Instantiate and
// level loading, with the small surface the host uses to build scenes and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Coroutine c, object wait, float due, int frame)> coroutines = new List<(Coroutine, object, float, int)>();
        internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static bool building;
        internal static string pendingLevel;
        internal static string loadedLevel;
        static int frame;

        public static TextWriter log = Console.Out;
        public static System.Random random = new System.Random();
        public static bool quit;
        /// <summary>Told of each level load: the name, and whether a builder made the scene.</summary>
        public static Action<string, bool> levelLoaded;

        /// <summary>Registers a scene builder; the order of calls is the build order.</summary>
        public static void Scene(string name, Action build) { scenes.Add((name, build)); }
        internal static string SceneName(int index) { return scenes[index].name; }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

        /// <summary>Makes go and its children a prefab asset: never updated, never found, kept across loads.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) { g.isAsset = true; objects.Remove(g); }
            return go;
        }

        /// <summary>The live objects of the loaded scene and those kept across loads.</summary>
        public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

        public static void Load(string name) { pendingLevel = name; LoadPending(); }

        /// <summary>A new launch: no objects, time and input as at start (the scene builders stay).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingLevel = loadedLevel = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.EndFrame();
            Input.acceleration = Vector3.zero;
            Application.platform = RuntimePlatform.Android;
            AudioListener.volume = 1;
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform t in go.transform.children.ToList())
                foreach (GameObject g in Tree(t.gameObject)) yield return g;
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb == null) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (!mb.destroyed) Send(mb, "OnEnable");
        }

        /// <summary>Awake and OnEnable for the behaviours of go's tree that are active.</summary>
        internal static void Awaken(GameObject go)
        {
            foreach (GameObject g in Tree(go))
                if (g.activeInHierarchy && !g.destroyed)
                    foreach (Component c in g.components.ToList()) Enable(c as MonoBehaviour);
        }

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
            return methods[key] = found;
        }

        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return null;
            if (args.Length == 1 && !m.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                // The exception is written as one line to the log and the frame goes on; Unity
                // also goes on, but logs it as an error with its stack trace.
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + message);
                return null;
            }
        }

        /// <summary>Sends a message to every behaviour of an active object, as the engine's mouse picking and physics do.</summary>
        public static void SendMessage(GameObject go, string message, params object[] args)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, args);
        }

        static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && !mb.gameObject.isAsset && mb.gameObject.activeInHierarchy;
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.started && Running(mb)) Send(mb, message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method = null)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name);
                return;
            }
            object wait = c.routine.Current;
            // Any other yielded value, a Coroutine included, resumes on the next frame, unlike
            // Unity, which waits for a yielded Coroutine to finish.
            float due = wait is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            coroutines.Add((c, wait, due, frame));
        }

        /// <summary>One frame of 0.02 s, in the order of Unity's player loop.</summary>
        public static void Step()
        {
            frame++;
            behaviours.RemoveAll(b => b.destroyed);
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.awoken && !mb.started && Running(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame while time runs, unlike Unity, which
                // runs it as many times as fixed steps fit in the frame's time.
                Call("FixedUpdate");
                Physics.Step();
            }
            Call("Update");
            foreach (var i in invokes.ToList())
                if (i.due <= Time.time && invokes.Remove(i) && !i.owner.destroyed)
                    Send(i.owner, i.method);
            foreach (var co in coroutines.ToList())
            {
                if (co.c.owner.destroyed || !co.c.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.frame == frame || co.due > Time.time) continue;
                coroutines.Remove(co);
                Advance(co.c);
            }
            Call("LateUpdate");
            foreach (var d in destroyQueue.ToList())
                if (d.due <= Time.time && destroyQueue.Remove(d)) DestroyNow(d.obj);
            Input.EndFrame();
            LoadPending();
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent to the behaviours destroyed here, unlike
        /// Unity, which sends them as it destroys.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                foreach (GameObject g in Tree(go))
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void LoadPending()
        {
            string name = pendingLevel;
            if (name == null) return;
            pendingLevel = null;
            foreach (GameObject go in objects.ToList())
                if (!go.transform.root.gameObject.kept) DestroyNow(go);
            invokes.RemoveAll(i => i.owner.destroyed);
            coroutines.RemoveAll(c => c.c.owner.destroyed);
            destroyQueue.RemoveAll(d => d.obj.destroyed);
            loadedLevel = name;
            int first = objects.Count;
            int index = SceneIndex(name);
            building = true;
            // A name with no builder still clears the scene and becomes the loaded level, unlike
            // Unity, which logs an error and keeps the current scene.
            try { if (index >= 0) scenes[index].build(); }
            finally { building = false; }
            levelLoaded?.Invoke(name, index >= 0);
            foreach (GameObject go in objects.Skip(first).ToList())
                if (go.transform.parent == null) Awaken(go);
        }

        /// <summary>Copies an object with its children and components; fields that point into the original's tree point into the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = null;
            foreach (GameObject g in Tree(original))
            {
                var copy = new GameObject(g == original ? g.name + "(Clone)" : g.name) { tag = g.tag, activeSelf = g.activeSelf };
                copy.components.Clear();
                map[g] = copy;
                root ??= copy;
                foreach (Component c in g.components)
                {
                    var cc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                    map[c] = cc;
                    pairs.Add((c, cc));
                }
            }
            foreach (var (from, to) in pairs)
            {
                // Every field is copied, private and unserialized ones too, unlike Unity's
                // Instantiate, which copies only serialized fields and gives the others their
                // initial values.
                for (Type t = from.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                if (to is Transform tt && tt.gameObject == root) tt.parentTransform = null;
                if (to is MonoBehaviour mb) mb.awoken = mb.started = false;
                ((GameObject)map[from.gameObject]).components.Add(to);
                if (to is Transform tr) ((GameObject)map[from.gameObject]).transform = tr;
                Register(to);
            }
            return root;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            if (value is Object[] array && array.Length > 0)
            {
                var items = (Object[])array.Clone();
                for (int i = 0; i < items.Length; i++) items[i] = (Object)Remap(items[i], map);
                return items;
            }
            return value;
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Running(mb)) Send(mb, "OnApplicationQuit");
            quit = true;
        }
    }
}
