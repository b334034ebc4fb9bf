// Stand-in for UnityEngine.PlayerPrefs: kept in PlayerPrefs.json under Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_values;
        private static string s_file;
        private static readonly object s_lock = new object();

        private static Dictionary<string, string> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (s_values == null || s_file != file)
            {
                s_file = file;
                s_values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            }
            return s_values;
        }

        private static void Set(string key, string value)
        {
            lock (s_lock)
            {
                if (value == null)
                {
                    Values().Remove(key);
                }
                else
                {
                    Values()[key] = value;
                }
                // The file is written on every change here; Unity writes changes on Save or when
                // the application quits.
                Save();
            }
        }

        public static string GetString(string key)
        {
            lock (s_lock)
            {
                string value;
                return Values().TryGetValue(key, out value) ? value : string.Empty;
            }
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Stored as text, so GetString returns it and GetInt parses any numeric string; Unity
            // keeps int and string entries apart.
            Set(key, value.ToString());
        }

        public static bool HasKey(string key)
        {
            lock (s_lock)
            {
                return Values().ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            Set(key, null);
        }

        public static void DeleteAll()
        {
            lock (s_lock)
            {
                Values().Clear();
                Save();
            }
        }

        public static void Save()
        {
            lock (s_lock)
            {
                string json = JsonSerializer.Serialize(Values());
                Directory.CreateDirectory(Path.GetDirectoryName(s_file));
                File.WriteAllText(s_file, json);
            }
        }
    }
}
