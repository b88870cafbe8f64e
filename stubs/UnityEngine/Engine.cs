// Stand-in for the Unity engine's services (Time, Debug, Application, Screen, Input, Random,
// Resources, PlayerPrefs, QualitySettings, WWW): each does its small real work here, with the
// machine-dependent values (data folder, language, screen size, seed) set by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is fixed at one thirtieth of a second, unlike Unity, where it is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Out.WriteLine("[log] " + message); }
        /// <summary>
        /// This is dropped when the host turns warnings off, while Unity always logs them.
        /// </summary>
        public static void LogWarning(object message) { if (EngineHost.ShowWarnings) EngineHost.Out.WriteLine("[warn] " + message); }
        public static void LogError(object message) { EngineHost.Out.WriteLine("[error] " + message); }
    }

    public enum SystemLanguage { English, Korean, Unknown }

    public static class Application
    {
        public static int targetFrameRate;
        public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.DataPath); return EngineHost.DataPath; } }
        public static SystemLanguage systemLanguage { get { return EngineHost.Language; } }
        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) { EngineHost.Out.WriteLine("[open url] " + url); }
        public static void Quit() { EngineHost.Out.WriteLine("[quit]"); EngineHost.QuitRequested = true; }
    }

    public static class QualitySettings { public static int vSyncCount; }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get { return EngineHost.ScreenWidth; } }
        public static int height { get { return EngineHost.ScreenHeight; } }
        public static int sleepTimeout;
    }

    public enum KeyCode { None, Escape }

    /// <summary>The host sets the pointer and keys for each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        internal static bool m_Held, m_Down, m_Up;
        internal static readonly HashSet<KeyCode> m_KeysDown = new HashSet<KeyCode>();
        /// <summary>
        /// Only button 0 is tracked, so other buttons always give false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && m_Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && m_Up; }
        public static bool GetKeyDown(KeyCode key) { return m_KeysDown.Contains(key); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0 (or the host's seed), so every run draws the same numbers, unlike Unity,
        /// which seeds at random on start.
        /// </summary>
        internal static System.Random m_Random = new System.Random(0);
        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max) { return max <= min ? min : m_Random.Next(min, max); }
        /// <summary>
        /// max is never returned here, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)m_Random.NextDouble() * (max - min); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// This plays nothing and isPlaying stays false, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void Stop() { isPlaying = false; }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }

    /// <summary>
    /// Loads src/Resources/&lt;path&gt;.* from the output folder, ignoring case: .txt gives a TextAsset,
    /// .wav an AudioClip, .prefab a GameObject whose lines name the components to add.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = FindFile(path);
            if (file == null) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt": return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".wav": return new AudioClip { name = name };
                case ".prefab":
                    GameObject go = new GameObject(name, true, true);
                    foreach (string line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0))
                        go.AddComponent(EngineHost.FindType(line));
                    return go;
            }
            return null;
        }

        private static string FindFile(string path)
        {
            string dir = EngineHost.ResourcesPath;
            string[] parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length && dir != null; i++)
            {
                if (!Directory.Exists(dir)) return null;
                if (i < parts.Length - 1)
                    dir = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                else
                    return Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), parts[i], StringComparison.OrdinalIgnoreCase));
            }
            return null;
        }
    }

    /// <summary>
    /// Keeps its values in a file under Application.persistentDataPath, written at the end of each frame
    /// and read again when another run has changed it.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static string s_LoadedFrom;
        private static bool s_Dirty;
        private static DateTime s_Stamp;
        private static string FilePath { get { return Path.Combine(EngineHost.DataPath, "playerprefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                DateTime stamp = File.Exists(FilePath) ? File.GetLastWriteTimeUtc(FilePath) : DateTime.MinValue;
                if (s_Values != null && s_LoadedFrom == FilePath && (s_Dirty || stamp == s_Stamp)) return s_Values;
                s_Values = new Dictionary<string, string>();
                s_LoadedFrom = FilePath;
                s_Stamp = stamp;
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) s_Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return s_Values;
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        private static string Unescape(string s) { return System.Text.RegularExpressions.Regex.Unescape(s); }

        public static void SetString(string key, string value) { Values[key] = value; s_Dirty = true; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        /// <summary>
        /// Values are kept as text, so a key set with SetString or SetFloat reads back through
        /// GetInt when it parses. Unity instead gives the default for a key of another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { s_Dirty |= Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); s_Dirty = true; }

        public static void Save()
        {
            if (!s_Dirty) return;
            Directory.CreateDirectory(EngineHost.DataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
            s_Stamp = File.GetLastWriteTimeUtc(FilePath);
            s_Dirty = false;
        }
    }
}
