// Stand-in for the game engine's PlayerPrefs: the game's saved progress. Kept in memory, written to
// a JSON file on Save() and at quit, and read back at the next start. The file's path is the
// setting PLAYERPREFS_FILE (default: playerprefs.json in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The whole file is read once, on first access after start or after Reload, into three typed
    /// maps. Setting a key first removes it from all three maps, so each key holds one type.
    /// Nothing reaches the file until Save.
    /// </summary>
    public static class PlayerPrefs
    {
        class Stored
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Stored stored;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; }
        }

        static Stored Data
        {
            get
            {
                if (stored == null)
                    stored = File.Exists(FilePath) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath)) : new Stored();
                return stored;
            }
        }

        internal static void Reload() { stored = null; }

        public static int GetInt(string key) { int v; return Data.Ints.TryGetValue(key, out v) ? v : 0; }
        public static float GetFloat(string key) { float v; return Data.Floats.TryGetValue(key, out v) ? v : 0f; }
        public static string GetString(string key) { string v; return Data.Strings.TryGetValue(key, out v) ? v : ""; }

        public static void SetInt(string key, int value) { DeleteKey(key); Data.Ints[key] = value; }
        public static void SetFloat(string key, float value) { DeleteKey(key); Data.Floats[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); Data.Strings[key] = value; }

        public static bool HasKey(string key)
        {
            return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
        }

        public static void DeleteAll() { stored = new Stored(); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }

        static void DeleteKey(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
        }
    }
}
