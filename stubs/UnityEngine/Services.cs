// Stand-in for Unity's static services: Time, Random, Debug, Application, Screen, Input (fed by the
// host), Resources (assets the host registered, else blank placeholders). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Log = 3, Exception }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Reset() { time = deltaTime = unscaledDeltaTime = unscaledTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; }
        internal static void Advance(float real)
        {
            unscaledDeltaTime = real; unscaledTime += real;
            deltaTime = real * timeScale; time += deltaTime;
            frameCount++;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Unlike Unity, which seeds its generator differently at each start, this stub starts from
        /// a fixed seed, so runs repeat.
        /// </summary>
        static System.Random rng = new System.Random(1234);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// Unity's float Range can return max, but this one stops just short of it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(LogType.Log, message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Unity writes the message without this prefix.
        /// </summary>
        public static void LogError(object message) { Engine.Write(LogType.Error, "Error: " + message); }
        public static void LogException(Exception e)
        {
            string trace = e.StackTrace ?? "";
            int end = trace.IndexOf('\n');
            // Unlike Unity, which logs the whole stack trace, only its first line is kept.
            Engine.Write(LogType.Exception, e.GetType().Name + ": " + e.Message + "\n" + (end < 0 ? trace : trace.Substring(0, end)).TrimEnd());
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// This is a fixed name in this stub, unlike Unity, where it is the loaded scene's name.
        /// </summary>
        public static string loadedLevelName { get { return "Main"; } }
        public static string persistentDataPath { get { return System.IO.Path.GetTempPath(); } }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool fullScreen;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32,
        A = 97, D = 100, W = 119,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        LeftControl = 306, Mouse0 = 323
    }

    /// <summary>Input as the host feeds it: each queued entry becomes one frame's state.</summary>
    public static class Input
    {
        static readonly Queue<KeyCode[]> keyFrames = new Queue<KeyCode[]>();
        static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];
        static Vector3 mouse;
        public static Vector3 acceleration { get; set; }

        internal static void Reset()
        {
            keyFrames.Clear(); touchFrames.Clear(); down.Clear(); held.Clear(); up.Clear();
            current = new Touch[0]; mouse = Vector3.zero; acceleration = Vector3.zero;
        }

        /// <summary>A key pressed on the next frame and released on the frame after.</summary>
        public static void QueueKeyPress(KeyCode key) { keyFrames.Enqueue(new[] { key }); keyFrames.Enqueue(new KeyCode[0]); }
        /// <summary>The keys held on one coming frame (down on the first frame they are held).</summary>
        public static void QueueKeys(params KeyCode[] keys) { keyFrames.Enqueue(keys); }
        /// <summary>The touches of one coming frame.</summary>
        public static void QueueTouches(params Touch[] touches) { touchFrames.Enqueue(touches); }

        internal static void BeginFrame()
        {
            up.Clear(); up.UnionWith(held); down.Clear();
            if (keyFrames.Count > 0)
            {
                var keys = keyFrames.Dequeue();
                held.Clear();
                foreach (var k in keys) { held.Add(k); if (!up.Remove(k)) down.Add(k); }
            }
            else held.Clear();
            current = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];
            if (current.Length > 0) mouse = current[0].position;
        }

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(string name) { return down.Contains(FromName(name)); }

        public static bool GetButton(string name)
        {
            // Unity throws for a button name that is not set up in the input settings. This stub
            // gives false for any name but Fire1.
            if (name != "Fire1") return false;
            foreach (var t in current) if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) return true;
            return held.Contains(KeyCode.LeftControl) || held.Contains(KeyCode.Mouse0);
        }

        static KeyCode FromName(string name)
        {
            switch (name)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "return": return KeyCode.Return;
                case "escape": return KeyCode.Escape;
                case "space": return KeyCode.Space;
            }
            // An unknown name gives KeyCode.None and so false, where Unity throws an
            // ArgumentException.
            return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }
    }

    public class AsyncOperation { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        internal static void Reset() { assets.Clear(); placeholders.Clear(); }

        /// <summary>Host side: the asset found under this path (a GameObject becomes a prefab, out of the scene).</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g) Engine.MakePrefab(g);
            assets[path] = asset;
        }

        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type type)
        {
            Engine.Loading(path);
            // Unity returns null for a path with no asset. This stub returns a placeholder
            // instead, cached per path and type, so each call gives the same one.
            if (assets.TryGetValue(path, out var asset))
                return type == null || type.IsInstanceOfType(asset) ? asset : null;
            // Missing art: a blank placeholder named after the path's last part.
            string key = path + "|" + (type == null ? "" : type.Name);
            if (placeholders.TryGetValue(key, out var blank)) return blank;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == null || type == typeof(GameObject) || type == typeof(Object)) blank = Engine.NewPrefab(name);
            else { blank = (Object)Activator.CreateInstance(type, true); blank.name = name; }
            placeholders[key] = blank;
            return blank;
        }

        public static Object[] LoadAll(string path, Type type)
        {
            var list = new List<Object>();
            foreach (var pair in assets)
                if (pair.Key.StartsWith(path + "/") && pair.Key.IndexOf('/', path.Length + 1) < 0 && type.IsInstanceOfType(pair.Value)) list.Add(pair.Value);
            return list.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
