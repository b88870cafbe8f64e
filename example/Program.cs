// The host program: starts the game on the engine stand-in at 00_TeamLogo and runs a command
// script, one command a line, printing what the game logs and, on `screen`, what the screen shows.
//   dotnet run --project example -- [--data DIR] [--lang Korean|English] [--seed N] [--cloud DIR] SCRIPT
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    public static int Main(string[] args)
    {
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // Each option takes the argument after it by advancing i, so that value is never
                // read as the script path. Any other argument becomes the script, and a later bare
                // argument replaces an earlier one.
                case "--data": EngineHost.DataPath = Path.GetFullPath(args[++i]); break;
                // Parsing ignores case, so "korean" and "Korean" both select the same
                // SystemLanguage value.
                case "--lang": EngineHost.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
                case "--seed": EngineHost.Seed(int.Parse(args[++i])); break;
                case "--cloud": GooglePlayGames.PlayGamesPlatform.CloudFolder = Path.GetFullPath(args[++i]); break;
                default: script = args[i]; break;
            }
        }
        // The process exits with code 2 when no script path was given, before any scene is loaded.
        if (script == null) { Console.Error.WriteLine("usage: Example [--data DIR] [--lang Korean|English] [--seed N] [--cloud DIR] SCRIPT"); return 2; }
        Run(File.ReadAllLines(script));
        return 0;
    }

    /// <summary>Loads 00_TeamLogo and runs the commands.</summary>
    public static void Run(string[] commands)
    {
        // The result is thrown away. Naming a type from the game's assembly makes sure that
        // assembly is loaded before scripts are looked up by name.
        typeof(sCube).Assembly.GetName();   // the game's scripts are found by name
        // The builder must be set before the first LoadScene so that the scene is made from
        // SceneTable.
        EngineHost.SceneBuilder = SceneTable.Build;
        EngineHost.LoadScene("00_TeamLogo");
        foreach (string raw in commands)
        {
            string line = raw.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            EngineHost.Out.WriteLine("> " + line);
            // A failing command prints only its message, and the script goes on with the next
            // line.
            try { Command(line); }
            catch (Exception e) { EngineHost.Out.WriteLine("[host] " + e.Message); }
            if (EngineHost.QuitRequested) break;
        }
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) EngineHost.Frame(); }

    static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps the inner spacing of everything after the command word; paths and the typed
        // text are read from it.
        string rest = line.Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "frames": Frames(int.Parse(w[1])); break;
            // Seconds become frames at 30 a second, so "seconds 1.5" runs 45 frames. The invariant
            // culture makes the dot the decimal separator.
            case "seconds": Frames((int)Math.Round(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture) * 30)); break;
            case "press": Press(w[1], w.Skip(2).ToArray()); break;
            // A tap is a drag whose start and end are the same point.
            case "tap": Drag(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[1]), float.Parse(w[2])); break;
            case "drag": Drag(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
            case "tapat": { Vector3 p = ScreenPoint(rest); Drag(p.x, p.y, p.x, p.y); break; }
            case "dragat":
                {
                    // dragat takes two object paths joined by " -> "; each is turned into a screen
                    // point.
                    string[] paths = rest.Split(" -> ");
                    Vector3 a = ScreenPoint(paths[0]), b = ScreenPoint(paths[1]);
                    Drag(a.x, a.y, b.x, b.y);
                    break;
                }
            case "key": EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Frames(1); break;
            case "type":
                {
                    // The form is "type PATH = text". Without " = ", the whole rest is the path
                    // and empty text is typed.
                    int cut = rest.IndexOf(" = ");
                    string text = cut < 0 ? "" : rest.Substring(cut + 3);
                    Resolve(cut < 0 ? rest : rest.Substring(0, cut)).GetComponent<UIInput>().Type(text);
                    break;
                }
            case "screen": PrintScreen(); break;
            case "shown": EngineHost.Out.WriteLine("shown " + rest + ": " + EngineHost.IsShown(Resolve(rest).gameObject)); break;
            case "label": EngineHost.Out.WriteLine("label " + rest + ": " + Plain(Resolve(rest).GetComponent<UILabel>().text)); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    /// <summary>
    /// What a button does: the script's handler is called on the active object that holds it, or the
    /// script is added to the 2D UI root and started first; then one frame runs.
    /// </summary>
    static void Press(string target, string[] args)
    {
        string[] parts = target.Split('.');
        Type type = EngineHost.FindType(parts[0]);
        // The script is the first component of that type on an active object, in
        // EngineHost.Objects order.
        Component script = EngineHost.Objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        if (script == null)
        {
            // The UI_ROOT_2D root is preferred, and UI_ROOT is used when there is none.
            GameObject root = GameObject.FindWithTag("UI_ROOT_2D") ?? GameObject.FindWithTag("UI_ROOT");
            script = root.AddComponent(type);
            EngineHost.StartNow((MonoBehaviour)script);
        }
        // The method is matched by name and argument count only. When none matches, First throws,
        // and Run prints the message.
        MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .First(mi => mi.Name == parts[1] && mi.GetParameters().Length == args.Length);
        // Enum arguments are parsed by name ignoring case. Other arguments go through
        // Convert.ChangeType, so "true" becomes a bool and "3" an int.
        object[] values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, args[i], true)
            : Convert.ChangeType(args[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // An exception from the handler is unwrapped and printed, and the frame after it still
        // runs.
        try { m.Invoke(script, values); }
        catch (TargetInvocationException e) { EngineHost.Out.WriteLine("[exception] " + e.InnerException); }
        Frames(1);
    }

    /// <summary>A touch: down, moved over the frames a finger takes, up.</summary>
    static void Drag(float x1, float y1, float x2, float y2)
    {
        // Seven pressed frames (i = 0..6) plus one release frame make eight frames. A drag from x
        // 0 to 60 passes x 0, 10, 20 … 60.
        const int steps = 6;
        for (int i = 0; i <= steps; i++)
        {
            EngineHost.SetPointer(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true);
            EngineHost.Frame();
        }
        EngineHost.SetPointer(x2, y2, false);
        EngineHost.Frame();
    }

    /// <summary>A path whose first part is a tag or a root object's name; the rest is found under it.</summary>
    static Transform Resolve(string path)
    {
        int slash = path.IndexOf('/');
        string head = slash < 0 ? path : path.Substring(0, slash);
        // A tag is tried first, then a root object with that name. The rest of the path is found
        // under that root with Transform.Find.
        GameObject root = GameObject.FindWithTag(head)
            ?? EngineHost.Objects.FirstOrDefault(o => o.transform.parent == null && o.name == head);
        if (root == null) throw new ArgumentException("no object " + head);
        return slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
    }

    /// <summary>
    /// The object's world position is projected through the main camera. Only x and y are used by
    /// the callers.
    /// </summary>
    static Vector3 ScreenPoint(string path) { return Camera.main.WorldToScreenPoint(Resolve(path).position); }

    /// <summary>
    /// Colour codes ([RRGGBB] or [RRGGBBAA]), [-], [b]/[i]/[u]/[s] and sup/sub tags are removed,
    /// and null reads as empty. For example, "[FF0000]Hi[-]\nthere" prints as "Hi / there".
    /// </summary>
    static string Plain(string text) { return Regex.Replace(text ?? "", @"\[[0-9A-Fa-f]{6}([0-9A-Fa-f]{2})?\]|\[-\]|\[/?[bius]\]|\[/?sup\]|\[/?sub\]", "").Replace("\n", " / "); }

    /// <summary>
    /// This builds the path form that Resolve reads: the root's tag unless it is Untagged, else its
    /// name, then each child name.
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? (t.gameObject.tag != "Untagged" ? t.gameObject.tag : t.gameObject.name) : PathOf(t.parent) + "/" + t.gameObject.name; }

    /// <summary>The scene, the labels shown with their text, the layers the 3D view shows, and the cubes shown with their marks.</summary>
    static void PrintScreen()
    {
        EngineHost.Out.WriteLine("== screen " + EngineHost.SceneName);
        foreach (GameObject go in EngineHost.Objects.Where(EngineHost.IsShown))
        {
            UILabel label = go.GetComponentInChildren<UILabel>();
            // Only a label on the shown object itself is printed, so a parent does not repeat a
            // child's text.
            if (label != null && label.gameObject == go && !string.IsNullOrEmpty(label.text))
                EngineHost.Out.WriteLine("  " + PathOf(go.transform) + ": " + Plain(label.text));
        }
        GameObject view3D = GameObject.FindWithTag("3D_CAMERA");
        if (view3D != null)
            EngineHost.Out.WriteLine("  3D view shows:" + string.Concat(Enumerable.Range(0, 32)
                .Where(l => (view3D.GetComponent<Camera>().cullingMask >> l & 1) != 0).Select(l => " " + LayerMask.LayerToName(l))));
        foreach (GameObject go in EngineHost.Objects.Where(o => o.activeInHierarchy))
        {
            sCube cube = go.GetComponentInChildren<sCube>();
            // A cube is listed only when the sCube sits on the object itself and its MeshRenderer
            // is enabled. Each line gives its index, grid position, mark and layer.
            if (cube == null || cube.gameObject != go || !go.GetComponent<MeshRenderer>().enabled) continue;
            EngineHost.Out.WriteLine(string.Format("  cube {0} ({1},{2},{3}) {4} {5}", cube.gsIndex, cube.getPositionX(), cube.getPositionY(),
                cube.getPositionZ(), cube.gsSituation, LayerMask.LayerToName(go.layer)));
        }
    }
}
