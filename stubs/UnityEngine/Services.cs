// Stand-in for Unity's runtime services: Time, Screen, Application, QualitySettings, Debug and
// PlayerPrefs. There is no device, browser or console window here: what Unity would show goes to
// standard output, and PlayerPrefs live in a file in StandIn.Host.DataFolder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Services are static properties and one JSON-backed store; unlike Unity, Screen.width and
    /// height can be set, and PlayerPrefs reach disk only through Save, never on quit.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Frames run so far.
        /// </summary>
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        // Set by the start, as the device would.
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 800;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        public static string temporaryCachePath
        {
            // Unity gives a per-application path; here each read returns, creating if needed, one
            // fixed folder under the system temp folder.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "endless-runner-cache")).FullName; }
        }

        public static void OpenURL(string url)
        {
            Host.Print("open URL: " + url);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print("log: " + message);
        }
    }

    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string storeFolder;

        static string FilePath
        {
            get { return Path.Combine(Host.DataFolder, "playerprefs.json"); }
        }

        static Store Loaded
        {
            get
            {
                if (store == null || storeFolder != Host.DataFolder)
                {
                    storeFolder = Host.DataFolder;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        public static void SetInt(string key, int value)
        {
            Loaded.Ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Loaded.Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Loaded.Strings[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Loaded.Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Host.DataFolder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Loaded));
        }
    }
}
