// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call,
// plus the host's part (UnityHost) that the example and the tests drive: frames, taps, scene loads.
// There is no renderer, no scene file and no device; GUI elements are plain data in viewport units.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Saved settings, kept in memory: "" and 0 where a key is unset.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Input
    {
        internal static bool tapped;
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        internal static string pending;
        public static string loadedLevelName = "";
        /// <summary>There is no store app here: the last URL opened is kept for the host to read.</summary>
        public static string openedURL;
        /// <summary>How many times a level load was asked for, for the host to read.</summary>
        public static int loadLevelCalls;

        /// <summary>Unloads the current scene at the end of the frame, or at once outside one.</summary>
        public static void LoadLevel(string name)
        {
            pending = name;
            loadLevelCalls++;
            if (!UnityHost.inFrame) UnityHost.Unload();
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        /// <summary>As in a standalone build, where every level is present.</summary>
        public static float GetStreamProgressForLevel(string name) => 1;
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIText guiText => GetComponent<GUIText>();
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script) UnityHost.Add(script);
            return component;
        }

        public static GameObject Find(string name) => scene.Find(o => o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => gameObject.guiTexture;
        public GUIText guiText => gameObject.guiText;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 0.5f };

        /// <summary>The transform's viewport position in pixels, plus pixelInset.</summary>
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("audio: " + gameObject.name);
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method of this script once that many seconds have passed.</summary>
        public void Invoke(string methodName, float time) => UnityHost.After(time, () => UnityHost.Call(this, methodName));

        /// <summary>Runs the routine up to its first yield now, and on from each yield when it is due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                UnityHost.After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// The Unity host's part: Awake when a script is added, Start once before its first Update,
    /// Update every frame, then the invokes and coroutines that are due; a scene load at the end of
    /// the frame stops the scene's scripts (OnDisable) with their invokes, coroutines and tweens.
    /// </summary>
    public static class UnityHost
    {
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<(float at, Action run)> timers = new List<(float at, Action run)>();
        internal static bool inFrame;

        internal static void Add(MonoBehaviour script)
        {
            scripts.Add(script);
            Call(script, "Awake");
        }

        internal static void After(float seconds, Action run) => timers.Add((Time.time + seconds, run));

        internal static void Call(object script, string method)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) ((Action)Delegate.CreateDelegate(typeof(Action), script, m))();
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            inFrame = true;
            try
            {
                foreach (var script in scripts.ToArray().Where(s => s.enabled))
                {
                    if (!script.started) { script.started = true; Call(script, "Start"); }
                    Call(script, "Update");
                }
                foreach (var timer in timers.Where(t => t.at <= Time.time).ToList())
                {
                    timers.Remove(timer);
                    timer.run();
                }
            }
            finally { inFrame = false; }
            if (Application.pending != null) Unload();
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end;) Frame();
        }

        /// <summary>Taps a screen point (pixels from the bottom left) for one frame.</summary>
        public static void Tap(Vector2 point)
        {
            Input.mousePosition = point;
            Input.tapped = true;
            Frame();
            Input.tapped = false;
        }

        internal static void Unload()
        {
            foreach (var script in scripts.Where(s => s.enabled)) Call(script, "OnDisable");
            scripts.Clear();
            timers.Clear();
            GameObject.scene.Clear();
            Application.loadedLevelName = Application.pending;
            Application.pending = null;
        }
    }
}
