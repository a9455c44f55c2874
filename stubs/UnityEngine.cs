// Stand-in for the Unity engine: the types and members that the game's scripts call, and Engine,
// which plays the engine's part (scenes, the frame loop, coroutines); WebCamTexture stands in for the phone's camera.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-playerprefs");
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int? next;
        internal static AsyncOperation loading;
        internal static bool back;
        static double time;
        static int frame;

        /// <summary>
        /// Runs Awake, Start, FixedUpdate and Update once each per call, where Unity runs
        /// FixedUpdate on its own fixed time step, zero or more times a frame.
        /// </summary>
        public static void Frame(bool backPressed = false)
        {
            if (loading != null && loading.allowSceneActivation) next = loading.scene;
            if (next != null)
            {
                objects.Clear();
                coroutines.Clear();
                loading = null;
                scene = scenes[next.Value].name;
                Debug.Log("Scene: " + scene);
                scenes[next.Value].build();
                next = null;
            }
            back = backPressed;
            frame++;
            time += Time.deltaTime;
            Each("Awake", b => !b.awoken, b => b.awoken = true);
            Each("Start", b => b.awoken && b.enabled && !b.started, b => b.started = true);
            Each("FixedUpdate", b => b.started && b.enabled, b => { });
            Each("Update", b => b.started && b.enabled, b => { });
            foreach (var c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.frame < frame && time >= c.resume - 1e-6) Step(c);
        }

        static void Each(string method, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> mark)
        {
            foreach (var b in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!b.gameObject.components.Contains(b) || !b.gameObject.activeInHierarchy || !when(b)) continue;
                mark(b);
                for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m == null) continue;
                    m.Invoke(b, null);
                    break;
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            c.frame = frame;
            if (c.routine.MoveNext()) c.resume = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            else coroutines.Remove(c);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a component at once and ignores GameObjects, unlike Unity, which destroys either
        /// at the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is Component c) c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;

        /// <summary>
        /// Every object gets a RectTransform as its first component, where Unity gives a new
        /// GameObject a plain Transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(RectTransform));
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string ToString() => base.ToString() + (enabled ? "" : " off");
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class Transform : Component
    {
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();
        protected float angle;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(float x, float y, float z) => angle = (angle + z) % 360;
        public Quaternion rotation { set => angle = 0; }

        /// <summary>
        /// Does not remove the child from its old parent's list, unlike Unity.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition, sizeDelta;
        public override string ToString() => "at " + anchoredPosition + (sizeDelta.x > 0 ? " size " + sizeDelta : "") + (angle != 0 ? $" turned {angle:0}" : "");
    }

    public struct Quaternion { public static Quaternion identity => default; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
        public override string ToString() => $"RGB({r:0.##}, {g:0.##}, {b:0.##})";
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Abs(float f) => Math.Abs(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/30 s, where Unity's deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime => 1 / 30f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.back;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.next = index;
        public static void LoadLevel(string name) => LoadLevel(Index(name));
        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = Index(name) };
        static int Index(string name) => Engine.scenes.FindIndex(s => s.name == name);
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resume;
        internal int frame;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> Load() => File.Exists(Engine.prefs)
            ? File.ReadAllLines(Engine.prefs).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            var d = Load();
            d[key] = value;
            File.WriteAllLines(Engine.prefs, d.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Sprite : Object { }

    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        /// <summary>
        /// A fixed single device, unlike Unity, which lists the device's real cameras.
        /// </summary>
        public static readonly WebCamDevice[] devices = { new WebCamDevice { name = "Back camera" } };
        public readonly int requestedWidth, requestedHeight;
        public bool isPlaying;

        public WebCamTexture(int width, int height) { requestedWidth = width; requestedHeight = height; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => $"{devices[0].name} {requestedWidth}x{requestedHeight}" + (isPlaying ? " playing" : " stopped");
    }

    public class SerializeField : Attribute { }
}
