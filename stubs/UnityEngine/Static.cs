// Stand-in for the Unity engine (namespace UnityEngine): the application, saved preferences, screen,
// time, touch input, log, resources and render settings, and the attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;
        /// <summary>Every level asked for and loaded, in order, so the start or a test sees which scene came next.</summary>
        public static readonly List<int> levelsLoaded = new List<int>();
        /// <summary>Every address the game opened.</summary>
        public static readonly List<string> urlsOpened = new List<string>();

        /// <summary>As in Unity 3, the load happens at the end of the frame; objects not kept are destroyed.</summary>
        public static void LoadLevel(int index) { EngineLoop.pendingLevel = index; }
        public static void OpenURL(string url) { urlsOpened.Add(url); Debug.Log("OpenURL " + url); }
        internal static void Restart() { loadedLevel = 0; levelsLoaded.Clear(); urlsOpened.Clear(); }
    }

    /// <summary>Saved preferences, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int width = 480, height = 320;
        public static bool fullScreen;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance(float frame)
        {
            frameCount++;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
        internal static void Restart() { time = deltaTime = 0; frameCount = 0; timeScale = 1f; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>The touches of this frame; the start or a test sets them, and they end with the frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Debug
    {
        /// <summary>What the game logged, in order.</summary>
        public static readonly List<string> messages = new List<string>();

        public static void Log(object message) { Write("", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception)
        {
            EngineLoop.exceptions.Add(exception);
            Write("Exception: ", exception);
        }
        public static void DrawLine(Vector3 start, Vector3 end) { }

        private static void Write(string kind, object message)
        {
            string line = kind + message;
            messages.Add(line);
            Console.WriteLine(line);
        }
    }

    /// <summary>The game's art and sound are not here: each path loads a blank placeholder of the asked type, named by its path.</summary>
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!loaded.TryGetValue((path, systemTypeInstance), out Object asset))
            {
                asset = systemTypeInstance == typeof(GameObject) ? new GameObject(path, true) : (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = path;
                loaded[(path, systemTypeInstance)] = asset;
            }
            return asset;
        }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
