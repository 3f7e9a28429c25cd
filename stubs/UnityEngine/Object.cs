// Stand-in for the Unity engine (UnityEngine): the object model root, Instantiate (deep clone with
// references inside the clone remapped) and the destroyed-equals-null rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] readonly int id = ++nextId;
        [NonSerialized] string objectName;

        public string name
        {
            get => this is Component c ? c.gameObject.objectName : objectName;
            set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
        }
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => id;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static Object Instantiate(Object original)
        {
            if (original is GameObject g) return Cloner.Clone(g, null);
            if (original is Component c)
            {
                var map = new Dictionary<object, object>();
                Cloner.Clone(c.gameObject, map);
                return (Object)map[c];
            }
            var copy = (Object)original.MemberwiseClone();
            typeof(Object).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(copy, ++nextId);
            copy.objectName = original.objectName + "(Clone)";
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Instantiate(original);
            var go = copy as GameObject ?? (copy as Component)?.gameObject;
            go?.transform.SetParent(parent, false);
            return copy;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj) Engine.pendingDestroy.Add((obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // For a child object this marks its root as kept. Unity honours DontDestroyOnLoad only
            // for root game objects or components on them, and logs a warning for others.
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.InScene || !includeInactive && !go.activeInHierarchy) continue;
                if (go is T t) found.Add(t);
                foreach (var c in go.components) if (c is T ct) found.Add(ct);
            }
            return found.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// The instance is named after its type here, while Unity's CreateInstance leaves the name
        /// empty.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
    }

    // Instantiate: copies a hierarchy the way Unity serializes it: serialized fields of the game's
    // scripts (public or [SerializeField]), every field of the engine's own components; references to
    // objects inside the copied hierarchy point at the copies.
    static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        public static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            map ??= new Dictionary<object, object>();
            GameObject root = null;
            Engine.deferDepth++;
            try
            {
                root = CreateCopies(source, null, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            }
            finally { Engine.deferDepth--; }
            Engine.Refresh(root);
            return root;
        }

        static GameObject CreateCopies(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            dst.activeSelfField = src.activeSelfField;
            map[src] = dst;
            map[src.transform] = dst.transform;
            var st = src.transform; var dt = dst.transform;
            if (parent != null) dt.SetParent(parent, false);
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            ((RectTransform)dt).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToArray()) CreateCopies(child.gameObject, dt, map);
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabledField = sb.enabledField;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, t.Assembly == engine))
                        f.SetValue(dst, Copy(f.GetValue(src), map, t.Assembly == engine));
        }

        static bool Serialized(FieldInfo f, bool engineType)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.IsLiteral) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return engineType || f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static object Copy(object v, Dictionary<object, object> map, bool engineType)
        {
            if (v == null) return null;
            var type = v.GetType();
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType || v is Delegate) return v is Delegate ? null : v;
            // Returning the copy already made keeps shared references shared in the clone. In
            // Unity's serialization, a plain object, array or list reached from two fields
            // (without SerializeReference) comes back as separate copies, so the sharing is lost.
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Events.UnityEventBase ev) { var e = ev.CloneFor(map); map[v] = e; return e; }
            if (v is Array arr)
            {
                var a = Array.CreateInstance(type.GetElementType(), arr.Length);
                map[v] = a;
                for (int i = 0; i < arr.Length; i++) a.SetValue(Copy(arr.GetValue(i), map, engineType), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                map[v] = list;
                foreach (var item in (IList)v) list.Add(Copy(item, map, engineType));
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is IDictionary))
            {
                var copy = RuntimeHelpers.GetUninitializedObject(type);
                map[v] = copy;
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, Serialized(f, engineType) || t.Assembly == engine ? Copy(f.GetValue(v), map, engineType) : f.GetValue(v));
                return copy;
            }
            return engineType ? v : null;
        }
    }
}
