using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the host program on a script, in its own process with its own data folder, and returns what it printed.</summary>
public static class Play
{
    public static string NewData() { string d = Path.Combine(Path.GetTempPath(), "puzzle-test-" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(d); return d; }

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
