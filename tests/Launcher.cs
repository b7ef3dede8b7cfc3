using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.Json.Nodes;

/// <summary>
/// Launches the start as a player does: its own data folder and seed, commands on standard input,
/// what it prints as the result. A "|" command prints the usage line, which splits the result into
/// parts.
/// </summary>
static class Launcher
{
    public static string NewData()
    {
        return Directory.CreateTempSubdirectory("runner-test-").FullName;
    }

    /// <summary>
    /// Runs one launch. With quit false the process is killed after the last command, so only what
    /// the game saved itself is on disk.
    /// </summary>
    public static string[] Play(string data, int seed, string commands, bool quit = true, string screen = "1280x800")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "example.dll"), "--seed", seed.ToString(), "--data", data, "--screen", screen })
            start.ArgumentList.Add(arg);
        using Process game = Process.Start(start);
        StringBuilder output = new StringBuilder();
        game.OutputDataReceived += (sender, e) =>
        {
            lock (output)
                output.AppendLine(e.Data);
        };
        game.BeginOutputReadLine();
        foreach (string line in commands.Split('\n'))
            game.StandardInput.WriteLine(line.Trim());
        if (quit)
        {
            game.StandardInput.WriteLine("quit");
        }
        else
        {
            game.StandardInput.WriteLine("|");
            int marks = commands.Split('\n').Count(c => c.Trim() == "|") + 1;
            while (Marks(output) < marks && !game.HasExited)
                Thread.Sleep(20);
            game.Kill();
        }
        game.WaitForExit();
        lock (output)
            return output.ToString().Replace("\r", "").Split(Program.Usage + "\n");
    }

    static int Marks(StringBuilder output)
    {
        lock (output)
            return output.ToString().Split(Program.Usage).Length - 1;
    }

    static string PrefsFile(string data)
    {
        return Path.Combine(data, "playerprefs.json");
    }

    static JsonObject SavedPrefs(string data)
    {
        return File.Exists(PrefsFile(data)) ? JsonNode.Parse(File.ReadAllText(PrefsFile(data))).AsObject() : new JsonObject { ["Ints"] = new JsonObject(), ["Strings"] = new JsonObject() };
    }

    /// <summary>
    /// Writes PlayerPrefs into the folder, as an earlier launch would have left them.
    /// </summary>
    public static void Prefs(string data, params (string key, object value)[] values)
    {
        JsonObject prefs = SavedPrefs(data);
        foreach ((string key, object value) in values)
        {
            if (value is int i)
                prefs["Ints"][key] = i;
            else
                prefs["Strings"][key] = value.ToString();
        }
        File.WriteAllText(PrefsFile(data), prefs.ToJsonString());
    }

    /// <summary>
    /// The last daily claim an hour ago, so no reward or new challenges come up.
    /// </summary>
    public static void SameDay(string data, params (string key, object value)[] values)
    {
        Prefs(data, values.Append(("daily_reward_claimtime", (DateTime.Now.Ticks - TimeSpan.TicksPerHour).ToString())).ToArray());
    }

    public static int SavedInt(string data, string key)
    {
        return (int)SavedPrefs(data)["Ints"][key];
    }

    public static string SavedString(string data, string key)
    {
        return (string)SavedPrefs(data)["Strings"][key];
    }

    /// <summary>
    /// The value of a "NAME: text" line, the last one if the part has several.
    /// </summary>
    public static string Text(string part, string name)
    {
        return part.Split('\n').LastOrDefault(l => l.StartsWith(name + ": "))?.Substring(name.Length + 2);
    }

    public static bool Shows(string part, string picture)
    {
        return part.Split('\n').Any(l => l == "[" + picture + "]" || l.StartsWith("[" + picture + ": "));
    }
}
