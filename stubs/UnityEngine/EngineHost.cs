// The host's side of the engine stand-in: its settings (data folder, system language, screen
// size, random seed, resources folder, output), the frame loop, delayed destroys, and scene
// loads, which ask the host's scene table to build the named scene. Game code never calls this.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string DataPath = Path.Combine(Path.GetTempPath(), "puzzle-data");
        public static SystemLanguage Language = SystemLanguage.English;
        public static int ScreenWidth = 720, ScreenHeight = 1280;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static TextWriter Out = Console.Out;
        public static bool ShowWarnings = true;
        public static bool QuitRequested;
        /// <summary>Builds the named scene's objects; false when the scene table has no such scene.</summary>
        public static Func<string, bool> SceneBuilder;
        public static string SceneName { get; private set; }

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        private static string s_PendingScene;
        internal static bool Building;

        public static IEnumerable<GameObject> Objects { get { return s_Objects.Where(o => !o.m_Destroyed).ToArray(); } }

        public static void Seed(int seed) { Random.m_Random = new System.Random(seed); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void RequestScene(string name) { s_PendingScene = name; }

        /// <summary>Drops every object of the current scene and builds the named one now.</summary>
        public static void LoadScene(string name)
        {
            s_PendingScene = null;
            foreach (GameObject go in s_Objects.ToArray()) go.DestroyNow();
            s_Objects.Clear();
            s_Destroys.Clear();
            SceneName = name;
            Out.WriteLine("== scene " + name);
            Building = true;
            bool built = SceneBuilder != null && SceneBuilder(name);
            Building = false;
            if (!built) Out.WriteLine("[error] no scene named " + name);
            // As in the engine, every object of the scene is there before the first Awake.
            foreach (GameObject go in Objects)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb && go.m_Active) mb.EnsureAwake();
        }

        /// <summary>Sets the pointer for the next frame; a press or release shows as down or up for that frame.</summary>
        public static void SetPointer(float x, float y, bool held)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.m_Down = held && !Input.m_Held;
            Input.m_Up = !held && Input.m_Held;
            Input.m_Held = held;
        }

        public static void PressKey(KeyCode key) { Input.m_KeysDown.Add(key); }

        /// <summary>One frame: Update and LateUpdate of every enabled behaviour on an active object, then due destroys and a scene load.</summary>
        public static void Frame()
        {
            foreach (GameObject go in Objects)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.Tick();
            foreach (GameObject go in Objects)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.LateTick();
            foreach (var due in s_Destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                s_Destroys.Remove(due);
                due.Key.DestroyNow();
            }
            s_Objects.RemoveAll(o => o.m_Destroyed);
            Time.time += Time.deltaTime;
            Input.m_Down = Input.m_Up = false;
            Input.m_KeysDown.Clear();
            PlayerPrefs.Save();
            if (s_PendingScene != null) LoadScene(s_PendingScene);
        }

        /// <summary>Awake and Start now, for a script the host adds to press one of its handlers.</summary>
        public static void StartNow(MonoBehaviour script)
        {
            script.EnsureAwake();
            script.EnsureStarted();
        }

        /// <summary>
        /// Shown on the screen: no object on its way to the root was closed. An object that the scene
        /// would hold and that nothing has opened or closed yet counts as shown.
        /// </summary>
        public static bool IsShown(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (!t.gameObject.m_Active && t.gameObject.m_Touched) return false;
            return !go.m_Destroyed;
        }

        /// <summary>A type by its name, from the game's assemblies.</summary>
        public static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name, false, true) ?? asm.GetType("UnityEngine." + name, false, true);
                if (t != null) return t;
            }
            throw new ArgumentException("no type named " + name);
        }

        internal static void ReportException(MonoBehaviour where, Exception e)
        {
            var frame = new System.Diagnostics.StackTrace(e, true).GetFrames().FirstOrDefault();
            Out.WriteLine("[exception] " + where.GetType().Name + ": " + e.GetType().Name + ": " + e.Message
                + (frame == null ? "" : " at " + frame.GetMethod()?.DeclaringType?.Name + "." + frame.GetMethod()?.Name + ":" + frame.GetFileLineNumber()));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in the engine.</summary>
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
    }
}

namespace UnityEngine.UI { internal class Namespace { } }
