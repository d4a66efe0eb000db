// Stands in for the Unity engine's Application and PlayerPrefs (kept in a file in persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11 }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        // The data folder: BOXINGCLUB_DATA, else a folder under the user's home.
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("BOXINGCLUB_DATA");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".boxingclub");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage l;
                return Enum.TryParse(Environment.GetEnvironmentVariable("BOXINGCLUB_LANGUAGE"), true, out l) ? l : SystemLanguage.English;
            }
        }
        public static string version { get { return "1.0"; } }
        /// <summary>
        /// This is always Android here, on any machine, while Unity reports the platform the player
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// This only writes a line to standard error and the program goes on, while Unity closes
        /// the player.
        /// </summary>
        public static void Quit() { Console.Error.WriteLine("[Application.Quit]"); }
        public static void OpenURL(string url) { Console.Error.WriteLine("[Application.OpenURL] " + url); }
    }

    public static class PlayerPrefs
    {
        static string _file;
        static Dictionary<string, string> _values = new Dictionary<string, string>();

        static Dictionary<string, string> Values()
        {
            string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (f != _file)
            {
                _file = f;
                _values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
            }
            return _values;
        }
        static string Get(string key, string type)
        {
            string v;
            return Values().TryGetValue(key, out v) && v.StartsWith(type) ? v.Substring(2) : null;
        }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetInt(string key, int value) { Values()[key] = "i:" + value; }
        public static void SetString(string key, string value) { Values()[key] = "s:" + value; }
        /// <summary>
        /// Values reach the file only when Save is called. Unity also writes PlayerPrefs to disk by
        /// itself when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Values())); }
    }
}
