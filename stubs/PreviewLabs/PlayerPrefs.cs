// Stand-in for the PreviewLabs.PlayerPrefs asset: values in memory, written to a file under persistentDataPath by Flush and read back on first use.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> map;
        static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, "PreviewLabs.PlayerPrefs.json");

        static Dictionary<string, object> Map
        {
            get
            {
                if (map != null) return map;
                map = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var kv in Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)))
                        map[kv.Key] = kv.Value is long l ? (int)l : kv.Value is double d ? (float)d : kv.Value;
                return map;
            }
        }

        static T Get<T>(string key, T defaultValue) => Map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = null) => Get(key, defaultValue);
        public static bool GetBool(string key, bool defaultValue = false) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Map[key] = value;
        public static void SetFloat(string key, float value) => Map[key] = value;
        public static void SetString(string key, string value) => Map[key] = value;
        public static void SetBool(string key, bool value) => Map[key] = value;
        public static void DeleteKey(string key) => Map.Remove(key);
        public static void DeleteAll() => Map.Clear();

        public static void Flush()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(Map));
        }
    }
}
