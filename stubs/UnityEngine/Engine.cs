// Stand-in for the Unity engine (UnityEngine): the player that the host and the tests drive. One
// Frame() is one frame at a fixed step of 1/30 s: Start, FixedUpdate and physics, Update, Invoke,
// coroutines, OnAnimatorIK, LateUpdate, end-of-frame destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        internal static int deferDepth;
        internal static string pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        public static List<string> Log = new List<string>();
        public static TextWriter Output = Console.Out;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static event Action Resetting;
        public static bool QuitRequested;

        public static string PrefsFile
        {
            get => PlayerPrefs.file;
            set { PlayerPrefs.file = value; PlayerPrefs.Load(); }
        }

        public static void Reset()
        {
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); pendingDestroy.Clear(); scenes.Clear(); prefabs.Clear();
            deferDepth = 0; pendingScene = null; QuitRequested = false;
            Application.level = "";
            PlayerPrefs.file = null; PlayerPrefs.DeleteAll();
            Time.Reset(); Input.Reset(); Screen.Reset(); Resources.cache.Clear(); Physics.contacts.Clear();
            // Each reset reseeds the generator with 0, so the same calls give the same numbers on
            // every run; Unity seeds its Random differently at each start.
            Random.rng = new System.Random(0);
            Log.Clear();
            Resetting?.Invoke();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.asset = true;
            Refresh(prefab);
            prefabs[path] = prefab;
        }

        // An asset object: not in the scene, never updated; Instantiate clones it into the scene.
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            var go = new GameObject(name) { asset = true };
            Build(() => build?.Invoke(go));
            return go;
        }

        // Awake/OnEnable of what build creates run after it returns, as after a scene is read.
        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0)
                foreach (var go in objects.ToArray()) if (go.transform.parent == null) Refresh(go);
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.asset) DestroyNow(go);
            Application.level = name;
            Debug.Log("Scene: " + name);
            if (scenes.TryGetValue(name, out var build)) Build(build);
            else Debug.LogError("Scene '" + name + "' couldn't be loaded");
        }

        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Time.Advance();
            Input.Latch();
            for (int round = 0; round < 10; round++)
            {
                var toStart = Behaviours().Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToList();
                if (toStart.Count == 0) break;
                foreach (var b in toStart) if (!b.destroyed && !b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            }
            if (Time.deltaTime > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame, on the same 1/30 s
                // step as Update; Unity runs them on their own fixed timestep, which can happen
                // zero or several times in one frame.
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Broadcast("Update");
            foreach (var b in Behaviours().Where(b => b.invokes.Count > 0)) RunInvokes(b);
            foreach (var b in Behaviours().Where(b => b.coroutines.Count > 0))
                foreach (var co in b.coroutines.ToArray()) if (Time.time >= co.waitUntil && co.frame < Time.frameCount) Step(b, co);
            // Every active Animator gets OnAnimatorIK(0) once per frame; Unity calls it only for
            // layers whose IK Pass is turned on, once for each such layer.
            foreach (var a in objects.ToArray().SelectMany(g => g.components.OfType<Animator>()).Where(a => a.isActiveAndEnabled).ToList())
                Message(a.gameObject, "OnAnimatorIK", 0, true);
            Broadcast("LateUpdate");
            // Visibility here depends only on whether the renderer is enabled and its object is
            // active, with no camera involved; in Unity, OnBecameVisible and OnBecameInvisible
            // depend on whether any camera sees the renderer.
            foreach (var r in objects.ToArray().SelectMany(g => g.components.OfType<Renderer>()).ToList())
            {
                bool visible = r.enabled && r.gameObject.activeInHierarchy;
                if (visible == r.visible) continue;
                r.visible = visible;
                Message(r.gameObject, visible ? "OnBecameVisible" : "OnBecameInvisible", null, false);
            }
            EndOfFrame();
            Input.Clear();
        }

        static void EndOfFrame()
        {
            foreach (var d in pendingDestroy.ToArray()) if (Time.time >= d.at) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

        static void Broadcast(string message)
        {
            foreach (var b in Behaviours().ToList())
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, message);
        }

        static void RunInvokes(MonoBehaviour b)
        {
            for (int i = 0; i < b.invokes.Count; i++)
            {
                var (method, at, repeat) = b.invokes[i];
                if (Time.time + 1e-4f < at) continue;
                if (repeat >= 0) b.invokes[i] = (method, at + Math.Max(repeat, FrameTime), repeat);
                else b.invokes.RemoveAt(i--);
                Call(b, method);
                if (b.destroyed) return;
            }
        }

        internal static void Step(MonoBehaviour b, Coroutine co)
        {
            co.frame = Time.frameCount;
            while (co.stack.Count > 0)
            {
                var it = co.stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Report(e); b.coroutines.Remove(co); return; }
                if (!more) { co.stack.Pop(); continue; }
                if (it.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                // Only WaitForSeconds delays a coroutine; any other yielded value resumes it in
                // the next frame after Update, so WaitForEndOfFrame, which Unity resumes later in
                // the same frame, is a frame late here.
                co.waitUntil = it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
                return;
            }
            b.coroutines.Remove(co);
        }

        // Awake, OnEnable and OnDisable follow the object's active state and the behaviour's enabled flag.
        internal static void Refresh(GameObject go)
        {
            if (deferDepth > 0 || go.destroyed) return;
            foreach (var t in go.transform.Descendants().ToList())
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Sync(mb);
        }

        internal static void Sync(MonoBehaviour mb)
        {
            if (deferDepth > 0 || mb.destroyed) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                active = mb.gameObject.activeInHierarchy;
            }
            bool on = active && mb.enabledField;
            if (on && !mb.enabledState) { mb.enabledState = true; Call(mb, "OnEnable"); }
            else if (!on && mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable"); }
            if (!mb.gameObject.activeInHierarchy) mb.coroutines.Clear();
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                var all = go.transform.Descendants().ToList();
                foreach (var mb in all.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
                    if (mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable"); }
                foreach (var t in all)
                {
                    foreach (var c in t.gameObject.components.ToList())
                    {
                        if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                        c.destroyed = true;
                    }
                    t.gameObject.destroyed = true;
                }
                go.transform.parentField?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // Calls the named method (private too) on every script of the object: with the argument when the
        // method takes one, without when it takes none. Returns whether any script had the method. Like
        // Unity, an inactive object gets no messages.
        internal static bool Message(GameObject go, string name, object arg, bool hasArg)
        {
            bool any = false;
            if (!go.activeInHierarchy) return false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && Find(mb.GetType(), name).Length > 0) { any = true; Call(mb, name, arg, hasArg); }
            return any;
        }

        internal static MethodInfo[] Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
            return methods[(type, name)] = list.ToArray();
        }

        internal static void Call(object target, string name, object arg = null, bool hasArg = false)
        {
            var candidates = Find(target.GetType(), name);
            var m = candidates.FirstOrDefault(c => c.GetParameters().Length == (hasArg ? 1 : 0) && (!hasArg || Fits(c, arg)))
                ?? candidates.FirstOrDefault(c => c.GetParameters().Length == 0)
                ?? candidates.FirstOrDefault(c => !hasArg && c.GetParameters()[0].HasDefaultValue);
            if (m == null) return;
            var ps = m.GetParameters();
            try { m.Invoke(target, ps.Length == 0 ? null : new[] { hasArg ? arg : ps[0].DefaultValue }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        static bool Fits(MethodInfo m, object arg)
        {
            var p = m.GetParameters()[0].ParameterType;
            return arg == null ? !p.IsValueType : p.IsInstanceOfType(arg);
        }

        public static void Report(Exception e) =>
            Debug.LogError("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        // Input the host and the tests give.
        public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
        public static void Tap() => Input.pendingMouse = true;
        public static void SetScreen(int width, int height) => Screen.Set(width, height);

        // Pointer events as the event system sends them: each goes to the nearest object up the
        // hierarchy that handles it.
        public static bool Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            var data = new EventSystems.PointerEventData();
            Send<EventSystems.IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<EventSystems.IPointerUpHandler>(go, h => h.OnPointerUp(data));
            return Send<EventSystems.IPointerClickHandler>(go, h => h.OnPointerClick(data));
        }
        public static void Drag(GameObject go, float dx, float dy)
        {
            if (!go || !go.activeInHierarchy) return;
            var data = new EventSystems.PointerEventData { delta = new Vector2(dx, dy), dragging = true };
            Send<EventSystems.IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<EventSystems.IDragHandler>(go, h => h.OnDrag(data));
            data.dragging = false;
            Send<EventSystems.IEndDragHandler>(go, h => h.OnEndDrag(data));
            Send<EventSystems.IPointerUpHandler>(go, h => h.OnPointerUp(data));
        }
        static bool Send<T>(GameObject go, Action<T> send)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<T>().Where(h => h is Behaviour b && b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers)
                    try { send(h); } catch (Exception e) { Report(e); }
                return true;
            }
            return false;
        }
    }
}
