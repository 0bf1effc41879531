// Stand-in for UnityEngine.PlayerPrefs: kept in one file under Application.persistentDataPath, read and written on each call.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>Each value is stored as its type letter (i, s) followed by its text.</summary>
        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            string file = Path.Combine(Application.persistentDataPath, "prefs");
            if (File.Exists(file))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        prefs[reader.ReadString()] = reader.ReadString();
                    }
                }
            }
            return prefs;
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            Write(prefs);
        }

        static void Write(Dictionary<string, string> prefs)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Application.persistentDataPath, "prefs"))))
            {
                foreach (KeyValuePair<string, string> pref in prefs)
                {
                    writer.Write(pref.Key);
                    writer.Write(pref.Value);
                }
            }
        }

        /// <summary>The stored text when the key holds a value of that type, else null.</summary>
        static string Get(string key, char type)
        {
            string value;
            return Read().TryGetValue(key, out value) && value[0] == type ? value.Substring(1) : null;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        /// <summary>
        /// Empty because each set call has already rewritten the file, whereas Unity keeps changes
        /// in memory and writes them on Save or when the application quits.
        /// </summary>
        public static void Save()
        {
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i" + value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key, 'i');
            return value == null ? defaultValue : int.Parse(value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s" + value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }
    }
}
