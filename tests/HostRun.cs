using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Runs the host example as a player would: in a folder of its own (where PlayerPrefs.json goes),
// with the lines typed to it, and gives back what it printed.
static class HostRun {
    public static string NewFolder() => Directory.CreateTempSubdirectory().FullName;

    public static string Run(string folder, string lang, params string[] lines) {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["LC_ALL"] = start.Environment["LANG"] = lang;
        using Process p = Process.Start(start);
        p.StandardInput.Write(string.Join("\n", lines) + "\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    public static string Play(params string[] lines) => Run(NewFolder(), "en_US.UTF-8", lines);

    public static string[] Status(string output) => output.Split('\n').Where(l => l.StartsWith("[")).ToArray();

    // The player's position in a status line.
    public static (float x, float y) Player(string status) {
        Match m = Regex.Match(status, @"player=\((-?[\d.]+),(-?[\d.]+)\)");
        return (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value));
    }

    public static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;
}
