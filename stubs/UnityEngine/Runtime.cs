// Stand-in for the Unity engine's runtime services: Time, Debug (to the console), PlayerPrefs (in memory),
// Screen and Input (settable by a host), Application, SystemInfo and Camera.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>
    /// The host sets the monitor's modes and the desktop size; SetResolution takes effect at once.
    /// </summary>
    public static class Screen
    {
        public static Resolution[] resolutions { get; set; }
        public static Resolution currentResolution { get; set; }
        public static int width { get; set; }
        public static int height { get; set; }
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            Resolution desktop = new Resolution { width = 1920, height = 1080 };
            resolutions = new Resolution[] { new Resolution { width = 1024, height = 768 }, desktop };
            currentResolution = desktop;
            SetResolution(1024, 768, false);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// The host sets the mouse position and the touches.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Application
    {
        public static bool isEditor { get; set; }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string loadedLevelName { get; private set; } = string.Empty;

        public static string persistentDataPath { get; set; }

        /// <summary>
        /// Records the level's name and destroys every root object not kept by DontDestroyOnLoad at the end of
        /// the frame; scenes are not written, so the new level is empty.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject root in EngineHost.roots.ToArray())
            {
                if (!root.keepOnLoad) Object.Destroy(root);
            }
        }

        /// <summary>
        /// No browser here: logs the address.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        internal static void Reset()
        {
            isEditor = false;
            loadedLevelName = string.Empty;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "device-" + Environment.MachineName.ToLowerInvariant(); }
        }
    }

    /// <summary>
    /// An orthographic camera looking along z.
    /// </summary>
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 5;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize / (Screen.height / 2f);
            Vector3 eye = transform.position;
            return new Vector3(
                eye.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                eye.y + (position.y - Screen.height / 2f) * unitsPerPixel,
                eye.z + position.z);
        }
    }
}
