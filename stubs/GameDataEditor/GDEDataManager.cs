// Stand-in for the Game Data Editor runtime: loads the game data file and keeps changed values in
// PlayerPrefs under "<key>_<field>".
// The file is a JSON object of schemas, each an object of data keys, each an object of fields:
// {"Car":{"car1":{"money":0,"nowpaint":"car1_Paint1","paint_list":["car1_Paint1",...]}}, ...}
// Values are bools, ints, strings, colors as "r,g,b,a" strings, references to another entry as its
// key string and lists of references as arrays of key strings.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        // Data key -> Dictionary<string, object> of its fields.
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
        // Schema -> its data keys in file order.
        static Dictionary<string, List<string>> keysBySchema = new Dictionary<string, List<string>>();

        static GDEDataManager()
        {
            Engine.Resetting += () => { DataDictionary.Clear(); keysBySchema.Clear(); };
        }

        // Loads the file Resources/<name>; the flag is not used here. Loading again replaces the data.
        public static void Init(string name, bool flag)
        {
            DataDictionary.Clear();
            keysBySchema.Clear();
            using (JsonDocument doc = JsonDocument.Parse((Resources.Load(name) as TextAsset).text))
                foreach (JsonProperty schema in doc.RootElement.EnumerateObject())
                {
                    List<string> keys = new List<string>();
                    foreach (JsonProperty entry in schema.Value.EnumerateObject())
                    {
                        keys.Add(entry.Name);
                        DataDictionary[entry.Name] = entry.Value.EnumerateObject().ToDictionary(f => f.Name, f => Plain(f.Value));
                    }
                    keysBySchema[schema.Name] = keys;
                }
        }

        static object Plain(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number: return e.TryGetInt32(out int i) ? i : (object)e.GetSingle();
                case JsonValueKind.Array: return e.EnumerateArray().Select(Plain).ToList();
                default: return e.GetString();
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            bool found = keysBySchema.TryGetValue(schema, out keys);
            keys = found ? new List<string>(keys) : new List<string>();
            return found;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object entry;
            DataDictionary.TryGetValue(key, out entry);
            data = entry as Dictionary<string, object>;
            return data != null;
        }

        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) != 0; }
        public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static Color GetColor(string key, Color defaultVal) { return PlayerPrefs.HasKey(key) ? ParseColor(PlayerPrefs.GetString(key)) : defaultVal; }
        public static void SetColor(string key, Color value) { PlayerPrefs.SetString(key, string.Join(",", new[] { value.r, value.g, value.b, value.a }.Select(c => c.ToString(CultureInfo.InvariantCulture)))); }

        // A reference to another entry is saved as that entry's key and loaded afresh from it.
        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            T value;
            return PlayerPrefs.HasKey(key) && DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out value) ? value : defaultVal;
        }
        public static void SetCustom(string key, IGDEData value) { PlayerPrefs.SetString(key, value.Key); }

        public static void ResetToDefault(string key, string field) { PlayerPrefs.DeleteKey(key + "_" + field); }

        internal static Color ParseColor(string text)
        {
            float[] c = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }
    }
}
