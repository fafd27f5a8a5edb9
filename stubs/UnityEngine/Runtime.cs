// Stand-in for the Unity engine: time, input, screen, application and saved preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// deltaTime, time and frameCount are plain writable fields here, set from outside; in
        /// Unity they are read-only properties that the engine updates each frame.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
        public static int frameCount;
    }

    public enum KeyCode
    {
        None, Escape, Return, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity;
        public Quaternion attitude = Quaternion.identity;
    }

    /// <summary>Keys and the gyro, as the host sets them. A key goes down in one frame and up in a later one.</summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static List<KeyValuePair<KeyCode, bool>> queued = new List<KeyValuePair<KeyCode, bool>>();
        public static Gyroscope gyro = new Gyroscope();
        public static Vector3 acceleration;

        public static void SetKey(KeyCode key, bool pressed) { queued.Add(new KeyValuePair<KeyCode, bool>(key, pressed)); }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyValuePair<KeyCode, bool> k in queued)
            {
                if (k.Value && held.Add(k.Key)) down.Add(k.Key);
                if (!k.Value && held.Remove(k.Key)) up.Add(k.Key);
            }
            queued.Clear();
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool anyKeyDown { get { return down.Count > 0; } }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Returns Display.main's fixed 800 x 480 fields, where Unity reports the real screen or
        /// window size.
        /// </summary>
        public static int width { get { return Display.main.renderingWidth; } }
        public static int height { get { return Display.main.renderingHeight; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>The phone's screen: 800 x 480, the size the layouts are written for.</summary>
    public class Display
    {
        public static Display main = new Display();
        public int renderingWidth = 800, renderingHeight = 480, systemWidth = 800, systemHeight = 480;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static bool quit;
        /// <summary>Puts the named scene in place of the current one at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static void Quit() { quit = true; }
    }

    /// <summary>Kept in a file, so that a later run sees what an earlier one saved.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = Environment.GetEnvironmentVariable("WORM_PREFS") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "worm", "playerprefs.txt");
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = FilePath;
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in Values) lines.Add(p.Key + "\t" + p.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v; int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue)
        {
            string v; float f;
            return Values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }
        /// <summary>
        /// Each set, and DeleteAll, rewrites the whole file at once; Unity keeps changes in memory
        /// until PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
