// Stand-in for the Unity engine's services: Time, Input, Screen, Debug, Application, PlayerPrefs, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 60f;
        static float scaledDelta;
        internal static bool inFixedStep;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }
        public static float unscaledDeltaTime { get { return FrameSeconds; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Simulated like unscaledTime, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }

        /// <summary>
        /// Every frame advances simulated time by exactly 1/60 s scaled by timeScale, not by
        /// measured time as in Unity: at timeScale 0.5, time grows by 1/120 s per frame while
        /// unscaledTime grows by 1/60 s.
        /// </summary>
        internal static void BeginFrame()
        {
            frameCount++;
            scaledDelta = FrameSeconds * timeScale;
            time += scaledDelta;
            unscaledTime += FrameSeconds;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Queue<Action> steps = new Queue<Action>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool touching, touchBegan, touchEnded;
        static Vector2 touchPos;

        public static int touchCount { get { return touching || touchEnded ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            // A single touch with fingerId 0 is reported whatever index is asked for.
            TouchPhase phase = touchBegan ? TouchPhase.Began : touchEnded ? TouchPhase.Ended : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = touchPos, phase = phase };
        }
        public static bool GetMouseButtonDown(int button) { return button == 0 && touchBegan; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        // ---- what the host uses: each queued step is applied at the start of one frame ----
        public static void QueueTouchDown(float x, float y) { steps.Enqueue(() => { touching = true; touchBegan = true; touchPos = new Vector2(x, y); }); }
        public static void QueueTouchUp() { steps.Enqueue(() => { touching = false; touchEnded = true; }); }
        // A key is down for one frame; the next frame is its release, when nothing reads it.
        public static void QueueKey(KeyCode key) { steps.Enqueue(() => { down.Add(key); }); steps.Enqueue(() => { }); }

        internal static void BeginFrame()
        {
            if (steps.Count > 0) steps.Dequeue()();
        }
        internal static void EndFrame() { down.Clear(); touchBegan = false; touchEnded = false; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }


    public static class Debug
    {
        public static void Log(object message) { Runtime.Out.WriteLine(message); }
        public static void LogWarning(object message) { Runtime.Out.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Runtime.Out.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Runtime.Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum SystemLanguage { English, Japanese, Indonesian, Chinese, Korean, Unknown }
    public enum ThreadPriority { Low, BelowNormal, Normal, High }

    public static class Application
    {
        public static string persistentDataPath { get { Directory.CreateDirectory(Runtime.SaveFolder); return Runtime.SaveFolder; } }
        /// <summary>
        /// Fixed values: the platform is always Android and the language English, whatever machine
        /// runs this.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
        /// <summary>
        /// OpenURL only logs the address and opens nothing.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Quit only logs and sets QuitRequested for the host, where Unity ends the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Runtime.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, object> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();
                return data;
            }
        }
        /// <summary>
        /// Each change is written to the file at once, where Unity writes PlayerPrefs on Save or
        /// when the application quits.
        /// </summary>
        static void Set(string key, object value) { Data[key] = value; Save(); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "") { object v; return Data.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { Data.Remove(key); Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data)); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        static readonly Dictionary<string, int> sheets = new Dictionary<string, int>();
        static string Folder { get { return Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            GameObject prefab = Runtime.Prefab(path);
            if (prefab != null && type.IsAssignableFrom(typeof(GameObject))) return prefab;
            if (prefab != null && typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return Art(path, type);
        }

        // Art (sprites, textures, materials, sounds...) is a blank placeholder named by its path.
        static Object Art(string path, Type type)
        {
            if (!typeof(Object).IsAssignableFrom(type) || type == typeof(Object) || typeof(GameObject).IsAssignableFrom(type)
                || typeof(Component).IsAssignableFrom(type) || type == typeof(TextAsset) || type.IsAbstract)
                return null;
            Object art;
            string key = type.Name + ":" + path;
            if (!placeholders.TryGetValue(key, out art))
            {
                art = type == typeof(Texture2D) || type == typeof(Texture) ? new Texture2D(4, 4) : (Object)Activator.CreateInstance(type, true);
                art.name = path;
                placeholders[key] = art;
            }
            return art;
        }

        /// <summary>For the host: how many sprites the sprite sheet at path holds (LoadAll answers that many).</summary>
        public static void RegisterSheet(string path, int count) { sheets[path] = count; }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            int count;
            if (typeof(T) == typeof(Sprite) && sheets.TryGetValue(path, out count))
                return Enumerable.Range(0, count).Select(i => (T)Art(path + "_" + i, typeof(Sprite))).ToArray();
            T one = Load<T>(path);
            return one == null ? new T[0] : new[] { one };
        }
    }
}
