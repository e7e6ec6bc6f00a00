// Stand-in for the Unity engine, written from what the game's scripts call: not the engine itself.
// Engine is the host's handle: it registers and loads scenes and runs frames of a fixed step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingLevel;
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // Keeps a prefab and its children out of the scene: not updated, only copied by Instantiate.
        public static GameObject Prefab(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
            return root;
        }

        // Destroys the current scene's objects, builds the scene registered under that name, then runs Awake.
        public static void Load(string name)
        {
            destroyQueue.AddRange(objects);
            DestroyQueued();
            invokes.Clear();
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            // Awake reaches every behaviour of the scene here, on inactive objects too, unlike
            // Unity, which waits until an object is first active.
            foreach (MonoBehaviour b in Behaviours(false)) b.Awaken();
        }

        static List<MonoBehaviour> Behaviours(bool updating)
        {
            return objects.Where(o => !updating || o.activeInHierarchy).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => !updating || b.enabled).ToList();
        }

        public static void Frame()
        {
            List<MonoBehaviour> live = Behaviours(true);
            foreach (MonoBehaviour b in live)
                if (!b.started) { b.started = true; b.Send("Start"); }
            // Destroy waits for the end of the frame, so every behaviour of this list is still live here.
            foreach (MonoBehaviour b in live) b.Send("Update");
            Physics.Step();
            Time.time += Time.deltaTime;
            foreach (var call in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed) call.target.Send(call.method);
            }
            DestroyQueued();
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime) && !quit; i++) Frame();
        }

        static void DestroyQueued()
        {
            foreach (GameObject root in destroyQueue.ToList()) Remove(root);
            destroyQueue.Clear();
        }

        /// <summary>
        /// Sends only OnDisable and never OnDestroy, unlike Unity.
        /// </summary>
        static void Remove(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Component c in o.components)
            {
                if (c is MonoBehaviour b && b.enabled && objects.Contains(o)) b.Send("OnDisable");
                c.destroyed = true;
            }
            o.destroyed = true;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Remove(child.gameObject);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, unlike Unity, where fixedDeltaTime can be set and
        /// starts at 0.02. deltaTime here is this step times timeScale, not measured frame time.
        /// </summary>
        public const float fixedDeltaTime = 1f / 60f;
        public static float timeScale = 1f;
        public static float time;
        public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Read once at start, unlike Unity, which checks each time it is read.
        /// </summary>
        public static NetworkReachability internetReachability =
            System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// Prints the address instead of opening it, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        public static void Quit() { Engine.quit = true; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen { public static int sleepTimeout; }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        // The phone's tilt, kept until the host changes it.
        public static Vector3 acceleration;
        // A touch drag of this frame: "Mouse X" and "Mouse Y".
        public static Vector3 drag;

        public static void Press(KeyCode key) { pressed.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? drag.x : axisName == "Mouse Y" ? drag.y : 0f; }

        internal static void EndFrame()
        {
            pressed.Clear();
            drag = new Vector3(0f, 0f, 0f);
        }
    }

    // Kept in a plain file of key=value lines, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-defence", "prefs.txt");

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Writes the file on every call, unlike Unity, which writes on Save or on quit.
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}
