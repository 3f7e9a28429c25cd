// Stand-in for the Game Data Editor runtime: typed reads from a data dictionary (the whole
// GDEDataManager.DataDictionary or one entry's fields). Global namespace, as callers expect.
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public static class GDEExtensions
{
    public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value) { return TryGet(dict, key, out value); }
    public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value) { return TryGet(dict, key, out value); }
    public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value) { return TryGet(dict, key, out value); }

    public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
    {
        string text;
        bool found = TryGet(dict, key, out text);
        value = found ? GDEDataManager.ParseColor(text) : default(Color);
        return found;
    }

    // The value under key is either an entry's fields or the key string of another entry; the
    // result is a new object loaded from that entry, or null when there is none.
    public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
    {
        value = null;
        object entry;
        if (!dict.TryGetValue(key, out entry)) return false;
        if (entry is string)
        {
            key = (string)entry;
            if (!GDEDataManager.DataDictionary.TryGetValue(key, out entry)) return false;
        }
        Dictionary<string, object> fields = entry as Dictionary<string, object>;
        if (fields == null) return false;
        value = new T();
        value.LoadFromDict(key, fields);
        return true;
    }

    // A list of entry key strings, each loaded as in TryGetCustom.
    public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
    {
        value = new List<T>();
        object entry;
        if (!dict.TryGetValue(key, out entry) || !(entry is List<object>)) return false;
        foreach (object itemKey in (List<object>)entry)
        {
            T item;
            GDEDataManager.DataDictionary.TryGetCustom((string)itemKey, out item);
            value.Add(item);
        }
        return true;
    }

    static bool TryGet<T>(Dictionary<string, object> dict, string key, out T value)
    {
        object entry;
        bool found = dict.TryGetValue(key, out entry) && entry is T;
        value = found ? (T)entry : default(T);
        return found;
    }
}
