// Stand-in for the Unity engine's player loop: runs the scripts' lifecycle, coroutines, triggers,
// delayed destroys and scene loads, one frame per Engine.Frame call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host's handle on the engine.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> timed = new List<(Object, double)>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool inFrame;
        internal static double clock;
        internal static int frame;

        /// <summary>Clears the scene, the prefs, time and input, and makes the named scene active.</summary>
        public static void Reset(string scene = "", int buildIndex = 0)
        {
            foreach (var go in objects.ToArray()) Kill(go);
            objects.Clear(); coroutines.Clear(); timed.Clear(); doomed.Clear(); Physics.touching.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1; Time.deltaTime = 0; clock = 0; frame = 0;
            Input.held.Clear(); Input.axes.Clear();
            AudioListener.volume = 1;
            Application.openedURL = null; Application.quitRequested = false;
            SceneManager.active = new Scene(scene, buildIndex);
            SceneManager.pending = null;
            SceneManager.scenesInBuild.Clear();
            Random.InitState(0);
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        /// <summary>
        /// One frame: Awake for what the host built, Start, FixedUpdate and triggers (not while
        /// paused), Update, coroutines, due delayed destroys, OnGUI, then destroys and a scene load.
        /// </summary>
        public static void Frame(float dt = 0.02f)
        {
            inFrame = true;
            try
            {
                Time.deltaTime = dt * Time.timeScale;
                clock += Time.deltaTime;
                frame++;
                Wake();
                foreach (var b in Scripts())
                    if (b && b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
                // FixedUpdate runs exactly once per frame whenever timeScale is above 0, whatever
                // dt is. Unity instead runs it on its own fixed timestep, zero or more times per
                // frame.
                if (Time.timeScale > 0) { Each("FixedUpdate"); Physics.Step(); }
                Each("Update");
                foreach (var c in coroutines.ToArray()) c.Tick();
                foreach (var d in timed.Where(d => clock + 1e-4 >= d.at).ToList()) { timed.Remove(d); doomed.Add(d.obj); }
                // OnGUI is called once per frame here, while Unity calls it once per GUI event,
                // usually more than once a frame.
                Each("OnGUI");
                foreach (var o in doomed.ToArray()) Kill(o);
                doomed.Clear();
                if (SceneManager.pending.HasValue) LoadScene();
            }
            finally { inFrame = false; }
        }

        static List<MonoBehaviour> Scripts() => objects.Where(g => g.InScene && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (var b in Scripts())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
        }

        internal static void Wake()
        {
            foreach (var b in Scripts())
                if (!b.awoken && b && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }
        /// <summary>
        /// Outside Frame nothing is woken. Awake for a component added, an object activated or a
        /// copy instantiated by the host waits for the next Frame, whereas Unity calls Awake at
        /// once inside AddComponent, SetActive or Instantiate.
        /// </summary>
        internal static void WakeInFrame() { if (inFrame) Wake(); }

        /// <summary>Calls a lifecycle or message method by name, public or private, as Unity does.</summary>
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, args.Select(a => a is Collider ? typeof(Collider) : a.GetType()).ToArray(), null);
            if (m is null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0) timed.Add((obj, clock + t));
            else doomed.Add(obj);
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) Kill(child.gameObject);
                go.transform.SetParent(null);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void LoadScene()
        {
            foreach (var go in objects.Where(g => g.transform.parent is null && !g.isPrefab && !g.keep).ToList()) Kill(go);
            coroutines.RemoveAll(c => !c.owner);
            SceneManager.active = SceneManager.pending.Value;
            SceneManager.pending = null;
        }

        /// <summary>
        /// Instantiate: copies the object with its children and components, fields public and
        /// private, pointing references inside the copied hierarchy at the copies.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position ?? src.transform.position;
            copy.transform.rotation = rotation ?? src.transform.rotation;
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            WakeInFrame();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var copy = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = copy;
            map[src.transform] = copy.transform;
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localRotation = src.transform.localRotation;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform) CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            // Every field without NonSerialized is copied, private ones included. Unity's
            // Instantiate leaves private fields without SerializeField at their defaults in the
            // copy.
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
                return n;
            }
            return value;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        double wakeAt = -1;
        int frameAsked;
        Coroutine inner;
        internal bool done;

        internal void Tick()
        {
            if (!owner || !owner.gameObject.activeInHierarchy) { Engine.coroutines.Remove(this); return; }
            if (inner != null ? inner.done : wakeAt >= 0 ? Engine.clock + 1e-4 >= wakeAt : Engine.frame > frameAsked) Step();
        }

        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { done = true; Engine.coroutines.Remove(this); return; }
            inner = routine.Current as Coroutine;
            wakeAt = routine.Current is WaitForSeconds w ? Engine.clock + w.seconds : -1;
            frameAsked = Engine.frame;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, whereas Unity saves them between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Stand-in only: the keys held and the axis values, set by the host.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Application
    {
        /// <summary>Stand-in only: what the scripts asked of the device.</summary>
        public static string openedURL;
        public static bool quitRequested;
        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        /// <summary>
        /// The message is dropped, whereas Unity writes it to the console.
        /// </summary>
        public static void Log(object message) { }
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        /// <summary>Stand-in only: the scene names of the build, by index.</summary>
        public static readonly List<string> scenesInBuild = new List<string>();
        internal static Scene active;
        internal static Scene? pending;

        public static Scene GetActiveScene() => active;
        /// <summary>
        /// A name not in scenesInBuild gets build index -1 and is still loaded at the end of the
        /// frame, whereas Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = new Scene(sceneName, scenesInBuild.IndexOf(sceneName));
        /// <summary>
        /// An index past the list gives a scene with an empty name that is still loaded, whereas
        /// Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
            => pending = new Scene(sceneBuildIndex < scenesInBuild.Count ? scenesInBuild[sceneBuildIndex] : "", sceneBuildIndex);
    }
}
