using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the host program on a script, in its own process with its own data folder, and returns what it printed.</summary>
public static class Play
{
    public static string NewData() { string d = Path.Combine(Path.GetTempPath(), "puzzle-test-" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(d); return d; }

    static readonly object s_Lock = new object();

    /// <summary>
    /// Makes a data folder whose save the game has written on a first start, then changes it through
    /// theData in this process (what a player would have earned on the way), and saves it again.
    /// </summary>
    public static string Seed(Action change, string lang = "English")
    {
        string data = NewData();
        Run("seconds 1.5\n", data, lang);
        lock (s_Lock)
        {
            UnityEngine.EngineHost.DataPath = data;
            theData.Init();
            theData.SecLoadALL();
            change();
            theData.SecSaveALL();
            UnityEngine.PlayerPrefs.Save();
        }
        return data;
    }

    /// <summary>
    /// Runs the host in this process, for a test that sets a stand-in switch of its own. The data folder
    /// should hold a save (Seed), since theData in this process keeps what earlier seeds left in it.
    /// </summary>
    public static string RunHere(string script, string data)
    {
        lock (s_Lock)
        {
            var output = new StringWriter();
            UnityEngine.EngineHost.DataPath = data;
            UnityEngine.EngineHost.Out = output;
            Host.Run(script.Split('\n'));
            UnityEngine.EngineHost.Out = Console.Out;
            return output.ToString();
        }
    }

    public static string Run(string script, string data = null, string lang = "English", string cloud = null)
    {
        data ??= NewData();
        string file = Path.Combine(data, "script.txt");
        File.WriteAllText(file, script);
        string dll = Path.Combine(AppContext.BaseDirectory, "Example.dll");
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = AppContext.BaseDirectory };
        foreach (string a in new[] { "exec", dll, "--data", data, "--lang", lang, "--seed", "1" }) info.ArgumentList.Add(a);
        if (cloud != null) { info.ArgumentList.Add("--cloud"); info.ArgumentList.Add(cloud); }
        info.ArgumentList.Add(file);
        using Process p = Process.Start(info);
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output + err.Result;
    }
}
