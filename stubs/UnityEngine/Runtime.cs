// Stand-in for the Unity engine's runtime services: Time, Input (as the host injects it for one
// frame), Application, PlayerPrefs (kept in a file), Debug (to standard error) and Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, fixedTime, unscaledDeltaTime, realtimeSinceStartup;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static void Reset() { deltaTime = time = fixedTime = unscaledDeltaTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { None, B, C, D, J, K, L, P, U, W, Y, Escape, Return, Space }

    public static class Input
    {
        static readonly List<Touch> frameTouches = new List<Touch>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static bool mouseDown, mouseHeld;

        public static Touch[] touches { get { return frameTouches.ToArray(); } }
        public static int touchCount { get { return frameTouches.Count; } }
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        /// Host side: a touch for the coming frame; a Began touch also presses the mouse button.
        public static void AddTouch(TouchPhase phase, Vector2 position)
        {
            frameTouches.Add(new Touch { fingerId = frameTouches.Count, phase = phase, position = position });
            mousePosition = position;
            if (phase == TouchPhase.Began) mouseDown = true;
            if (phase != TouchPhase.Ended) mouseHeld = true;
        }
        /// Host side: a key pressed and released within the coming frame.
        public static void PressKey(KeyCode key) { keysDown.Add(key); keysUp.Add(key); }
        internal static void EndFrame() { frameTouches.Clear(); keysDown.Clear(); keysUp.Clear(); mouseDown = mouseHeld = false; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel;
        public static void OpenURL(string url) { Console.Out.WriteLine("[open URL] " + url); }
        public static void Quit() { Engine.quitRequested = true; }
        public static void LoadLevel(int index) { Engine.sceneRequested = index.ToString(CultureInfo.InvariantCulture); }
        public static void LoadLevel(string name) { Engine.sceneRequested = name; }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogWarningFormat(string format, params object[] args) { Console.Error.WriteLine("Warning: " + string.Format(format, args)); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
    }

    /// Kept in a JSON file whose path the host sets; read back at the next start.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string path;

        public static void Load(string filePath)
        {
            path = filePath;
            values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        public static void Save()
        {
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Set(string key, object value) { values[key] = JsonSerializer.SerializeToElement(value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, (double)value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
    }
}
