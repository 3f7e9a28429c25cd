// Stand-in for the Unity engine (UnityEngine): Time, Input, Screen, Application, PlayerPrefs,
// Resources, Debug, LayerMask, Gizmos and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0; timeScale = 1; frameCount = 0; }
        internal static void Advance()
        {
            unscaledDeltaTime = Engine.FrameTime;
            // Each frame advances by the fixed Engine.FrameTime, and realtimeSinceStartup grows by
            // that same step rather than by wall-clock time as in Unity.
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime; realtimeSinceStartup += unscaledDeltaTime;
            frameCount++;
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static bool pendingMouse, mouse;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only the left button (0) is read in this stub; any other button always gives false,
        /// unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
        internal static void Latch() { keys = pendingKeys; pendingKeys = new HashSet<KeyCode>(); mouse = pendingMouse; pendingMouse = false; }
        internal static void Clear() { keys.Clear(); mouse = false; }
        internal static void Reset() { pendingKeys.Clear(); pendingMouse = false; Clear(); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static Resolution currentResolution { get; private set; }
        internal static void Reset() => Set(1920, 1080);
        internal static void Set(int w, int h) { width = w; height = h; currentResolution = new Resolution { width = w, height = h }; }
        /// <summary>
        /// The full-screen flag is ignored and currentResolution keeps its old value.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
        static Screen() => Reset();
    }

    public static class Application
    {
        internal static string level = "";
        /// <summary>
        /// Always true here, unlike Unity, where it is false in edit mode.
        /// </summary>
        public static bool isPlaying => true;
        public static string loadedLevelName => level;
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class PlayerPrefs
    {
        internal static string file;
        static Dictionary<string, object> values = new Dictionary<string, object>();

        // The file keeps each value with its type, as PlayerPrefs do.
        class Saved
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            var saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(file));
            foreach (var p in saved.ints) values[p.Key] = p.Value;
            foreach (var p in saved.floats) values[p.Key] = p.Value;
            foreach (var p in saved.strings) values[p.Key] = p.Value;
        }
        public static void Save()
        {
            if (file == null) return;
            File.WriteAllText(file, JsonSerializer.Serialize(new Saved
            {
                ints = values.Where(p => p.Value is int).ToDictionary(p => p.Key, p => (int)p.Value),
                floats = values.Where(p => p.Value is float).ToDictionary(p => p.Key, p => (float)p.Value),
                strings = values.Where(p => p.Value is string).ToDictionary(p => p.Key, p => (string)p.Value),
            }));
        }
        /// <summary>
        /// Every set or delete writes the file at once, while Unity writes to disk on Save or on
        /// quit.
        /// </summary>
        static void Put(string key, object value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Put(key, value);
        public static void SetFloat(string key, float value) => Put(key, value);
        public static void SetString(string key, string value) => Put(key, value);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
        public static IEnumerable<KeyValuePair<string, object>> All => values;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (Engine.prefabs.TryGetValue(path, out var prefab)) return type.IsInstanceOfType(prefab) ? prefab : null;
            if (cache.TryGetValue((path, type), out var cached)) return cached;
            Object found = null;
            string dir = Path.GetDirectoryName(Path.Combine(Engine.ResourcesPath, path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f =>
                Path.GetFileName(f) == Path.GetFileName(path) || Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            // With no matching file, a request for Object or a texture type still yields a new
            // Texture2D, and any other concrete type except GameObject and TextAsset yields a new
            // instance, where Unity returns null for a missing asset.
            if (file != null && type.IsAssignableFrom(typeof(TextAsset))) found = new TextAsset { text = File.ReadAllText(file) };
            else if (type == typeof(Object) || type.IsAssignableFrom(typeof(Texture2D))) found = new Texture2D();
            else if (type != typeof(GameObject) && type != typeof(TextAsset) && !type.IsAbstract) found = (Object)Activator.CreateInstance(type);
            // The asset is named by the whole path given, not by its file name as in Unity.
            if (found != null) { found.name = path; cache[(path, type)] = found; }
            return found;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        static void Write(string line) { Engine.Log.Add(line); Engine.Output?.WriteLine(line); }
    }

    // Layer names ship with the game as Resources/layers.txt: one name per line, the line number is the layer.
    public struct LayerMask
    {
        static string[] names;
        public int value;
        static string[] Names => names ??= ((Resources.Load<TextAsset>("layers")?.text) ?? "Default").Split('\n').Select(n => n.Trim()).ToArray();
        public static int NameToLayer(string layerName) => Array.IndexOf(Names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < Names.Length ? Names[layer] : "";
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing in this stub.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute { public readonly string menuItem; public ContextMenu(string itemName) { menuItem = itemName; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
