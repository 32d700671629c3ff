// Stand-in for the Unity engine (UnityEngine), written for this game: Time, Debug, Input, Screen, Application, ScreenCapture, PlayerPrefs and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Output(message?.ToString() ?? "Null");
        public static void LogError(object message) => Host.Error(message?.ToString() ?? "Null");
    }

    public enum KeyCode { A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>Held keys and touches, as set by the host (Host.SetKey, Host.SetTouches).</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        public static int touchCount => Host.touches.Length;
        public static Touch[] touches => (Touch[])Host.touches.Clone();
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed portrait size that code may set, whereas in Unity these values are
        /// read-only and come from the real display.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static Rect safeArea { get; set; } = new Rect(0f, 0f, 1080f, 1920f);
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string dataPath, createdPath;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>
        /// Both values stay fixed unless set, so the game always sees Android with a network link.
        /// In Unity they are read-only and report the real device.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Env var MAZE_DATA_PATH, else ~/.maze-game; settable; the folder is created when first used.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath is null)
                {
                    string fromEnvironment = Environment.GetEnvironmentVariable("MAZE_DATA_PATH");
                    dataPath = string.IsNullOrEmpty(fromEnvironment)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".maze-game")
                        : fromEnvironment;
                }
                if (createdPath != dataPath)
                {
                    Directory.CreateDirectory(dataPath);
                    createdPath = dataPath;
                }
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>
        /// This only prints the address, whereas Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) => Host.Output("OpenURL: " + url);
    }

    public static class ScreenCapture
    {
        // A valid 1x1 white greyscale PNG: there is no screen to capture.
        static readonly byte[] BlankPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52, 0x00, 0x00, 0x00, 0x01,
            0x00, 0x00, 0x00, 0x01, 0x08, 0x00, 0x00, 0x00, 0x00, 0x3A, 0x7E, 0x9B, 0x55, 0x00, 0x00, 0x00, 0x0A, 0x49, 0x44, 0x41,
            0x54, 0x78, 0x9C, 0x63, 0xF8, 0x0F, 0x00, 0x01, 0x01, 0x01, 0x00, 0xB1, 0x38, 0xF6, 0x14, 0x00, 0x00, 0x00, 0x00, 0x49,
            0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82,
        };

        /// <summary>Writes a blank placeholder image under Application.persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename);
            // The file is written at once, while Unity captures the rendered frame and writes the
            // file at the end of the frame.
            File.WriteAllBytes(path, BlankPng);
            Host.Output("CaptureScreenshot: " + path);
        }
    }

    /// <summary>Saved values, kept in PlayerPrefs.txt under Application.persistentDataPath ("key TAB int|string TAB value" lines).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, (string type, string value)> entries = new();
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, (string type, string value)> Entries()
        {
            string path = FilePath;
            if (path == loadedFrom) return entries;
            entries.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3) entries[Unescape(parts[0])] = (parts[1], Unescape(parts[2]));
                }
            }
            loadedFrom = path;
            return entries;
        }

        /// <summary>
        /// Every SetInt, SetString and DeleteAll rewrites the whole file at once, while Unity
        /// writes PlayerPrefs to disk only on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Save()
        {
            var text = new StringBuilder();
            foreach (var entry in entries) text.Append(Escape(entry.Key)).Append('\t').Append(entry.Value.type).Append('\t').Append(Escape(entry.Value.value)).Append('\n');
            File.WriteAllText(FilePath, text.ToString());
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var text = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { text.Append(s[i]); continue; }
                char next = s[++i];
                text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
            }
            return text.ToString();
        }

        public static bool HasKey(string key) => Entries().ContainsKey(key);

        public static int GetInt(string key, int defaultValue) =>
            Entries().TryGetValue(key, out var entry) && entry.type == "int" ? int.Parse(entry.value, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue) =>
            Entries().TryGetValue(key, out var entry) && entry.type == "string" ? entry.value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Entries()[key] = ("int", value.ToString(CultureInfo.InvariantCulture));
            Save();
        }

        public static void SetString(string key, string value)
        {
            Entries()[key] = ("string", value ?? "");
            Save();
        }

        public static void DeleteAll()
        {
            Entries().Clear();
            Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene is destroyed and built again by Host.SceneBuilder.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
