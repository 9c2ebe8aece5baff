// Stand-in for the Unity player's frame loop and messaging, driven by the host (example/ or a test):
// scene registry, Awake/OnEnable/Start/FixedUpdate/Update/LateUpdate/OnGUI, triggers,
// animation and audio clocks, deferred destroys. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<long, (Collider, Collider)> touching = new Dictionary<long, (Collider, Collider)>();
        static int prefabMode;
        static float fixedAccumulator;

        /// <summary>Seconds of real time one Step advances.</summary>
        public static float frameTime = 1f / 60f;
        public static bool quitRequested;
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Exceptions = new List<string>();
        public static event Action<LogType, string> Logged;
        public static event Action<string> SoundPlayed;
        public static event Action<string> AssetLoaded;

        public static void Reset()
        {
            foreach (var g in live) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            live.Clear(); pendingDestroys.Clear(); touching.Clear();
            Log.Clear(); Exceptions.Clear(); Logged = null; SoundPlayed = null; AssetLoaded = null;
            quitRequested = false; fixedAccumulator = 0; prefabMode = 0;
            // The random seed is fixed, so every run after Reset gives the same Random sequence.
            // The Unity player seeds Random differently at each launch. The 1280x720 screen size
            // is likewise fixed.
            Time.Reset(); Input.Reset(); Resources.Reset(); Physics.Reset(); Random.InitState(1234);
            Screen.width = 1280; Screen.height = 720;
        }

        /// <summary>A GameObject that is not in the scene (a prefab's root or child): no messages reach it.</summary>
        public static GameObject NewPrefab(string name, params Type[] components)
        {
            prefabMode++;
            try { return new GameObject(name, components); } finally { prefabMode--; }
        }

        internal static void Register(GameObject g)
        {
            if (prefabMode > 0) return;
            g.live = true;
            live.Add(g);
        }

        internal static void MakePrefab(GameObject g)
        {
            foreach (var t in Subtree(g.transform)) { t.gameObject.live = false; live.Remove(t.gameObject); }
        }

        internal static IEnumerable<GameObject> LiveObjects() { return live.ToArray(); }

        internal static List<Object> FindLive(Type type)
        {
            var result = new List<Object>();
            foreach (var g in live)
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) result.Add(g);
                foreach (var c in g.components)
                    if (!c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) result.Add(c);
            }
            return result;
        }

        internal static GameObject FindByName(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var g in live)
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g.transform; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = !ReferenceEquals(t, null) && t.name == parts[i];
                }
                if (ok && path.StartsWith("/") && !ReferenceEquals(t.parent, null)) ok = false;
                if (ok) return g;
            }
            return null;
        }

        internal static List<Transform> Subtree(Transform root)
        {
            var list = new List<Transform> { root };
            for (int i = 0; i < list.Count; i++) list.AddRange(list[i].children);
            return list;
        }

        // ---------------------------------------------------------------- lifecycle
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
            {
                Awake(mb);
                if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
            }
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            var affected = new List<GameObject>();
            CollectActivation(g.transform, affected);
            foreach (var o in affected)
                foreach (var c in o.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (nowActive) { Awake(mb); if (mb.enabled) Call(mb, "OnEnable"); }
                    else if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
                }
        }

        static void CollectActivation(Transform t, List<GameObject> into)
        {
            into.Add(t.gameObject);
            foreach (var c in t.children) if (c.gameObject.activeSelf) CollectActivation(c, into);
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (value) { Awake(mb); Call(mb, "OnEnable"); }
            else if (mb.awoken) Call(mb, "OnDisable");
        }

        // ---------------------------------------------------------------- messages
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var result = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract && !result.Exists(r => r.GetParameters().Length == m.GetParameters().Length))
                        result.Add(m);
            }
            found = result.ToArray();
            methodCache[(type, name)] = found;
            return found;
        }

        static MethodInfo Pick(Type type, string name, object value, bool hasValue)
        {
            MethodInfo none = null, one = null;
            foreach (var m in Methods(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) none = none ?? m;
                else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) one = one ?? m;
            }
            return hasValue ? one ?? none : none;
        }

        internal static bool Call(MonoBehaviour mb, string name, object value = null, bool hasValue = false)
        {
            var m = Pick(mb.GetType(), name, value, hasValue);
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return true;
        }

        internal static void Send(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, value, hasValue)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---------------------------------------------------------------- destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                var all = Subtree(g.transform);
                foreach (var t in all)
                    foreach (var c in t.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled && mb.awoken && t.gameObject.live && t.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                foreach (var t in all)
                    foreach (var c in t.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && t.gameObject.live) Call(mb, "OnDestroy");
                var p = g.transform.parent;
                if (!ReferenceEquals(p, null)) p.children.Remove(g.transform);
                foreach (var t in all)
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    live.Remove(t.gameObject);
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is MonoBehaviour mb && mb.awoken && c.gameObject.live)
                {
                    if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void RunDestroys()
        {
            var due = pendingDestroys.FindAll(p => p.Value <= Time.time);
            pendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (var p in due) DestroyNow(p.Key);
        }

        // ---------------------------------------------------------------- instantiate
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>
        /// Every instance field, private or public, is gathered here for cloning. Unity's
        /// Instantiate copies only serialized fields, and leaves non-serialized private fields at
        /// their initial values.
        /// </summary>
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var fi in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (fi.DeclaringType != typeof(Component) && fi.DeclaringType != typeof(MonoBehaviour) && !fi.IsInitOnly) list.Add(fi);
            return fieldCache[type] = list.ToArray();
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // A clone that is not a GameObject or a component is only a shallow copy here, so
            // arrays and other referenced objects stay shared with the original. Unity copies the
            // object's serialized data instead.
            if (source == null) return original.ShallowCopy();

            var map = new Dictionary<object, object>();
            GameObject root;
            prefabMode++;
            try { root = CloneTree(source.transform, null, map); }
            finally { prefabMode--; }
            root.name = source.name + "(Clone)";
            Func<object, object> remap = o => o != null && map.TryGetValue(o, out var m) ? m : o;
            foreach (var pair in map)
            {
                if (!(pair.Value is Component c) || c is Transform) continue;
                // Only arrays and generic lists are duplicated here. Other reference-type fields,
                // such as instances of serializable classes, keep pointing at the original's
                // object, where Unity's Instantiate gives the clone its own copy.
                foreach (var fi in Fields(c.GetType())) fi.SetValue(c, RemapValue(fi.GetValue(c), remap));
                c.OnCloned(remap);
            }
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;

            var objects = Subtree(root.transform);
            foreach (var t in objects) { t.gameObject.live = true; live.Add(t.gameObject); }
            foreach (var t in objects)
                if (t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.destroyed) { Awake(mb); if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable"); }
            return original is Component oc ? (Object)map[oc] : root;
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name);
            map[src.gameObject] = g;
            g.tag = src.gameObject.tag; g.layer = src.gameObject.layer;
            if (!src.gameObject.activeSelf) g.SetActive(false);
            if (src is RectTransform) g.AddComponent<RectTransform>();
            map[src] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = src.localPosition;
            g.transform.localRotation = src.localRotation;
            g.transform.localScale = src.localScale;
            foreach (var c in src.gameObject.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)c.ShallowCopy();
                copy.go = g;
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.children) CloneTree(child, g.transform, map);
            return g;
        }

        static object RemapValue(object v, Func<object, object> remap)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object) return remap(v);
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i)), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(remap(item));
                return copy;
            }
            return v;
        }

        // ---------------------------------------------------------------- the frame
        static List<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in live.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) list.Add(mb);
            return list;
        }

        static void Broadcast(List<MonoBehaviour> list, string message)
        {
            foreach (var mb in list)
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && mb.started) Call(mb, message);
        }

        /// <summary>Runs one frame of frameTime seconds.</summary>
        public static void Step()
        {
            Time.Advance(frameTime);
            Input.BeginFrame();
            var running = Running();
            foreach (var mb in running)
                if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }

            fixedAccumulator += Time.deltaTime;
            // A long frame runs as many fixed steps as fit here, with no cap. Unity limits the
            // catch-up to Time.maximumDeltaTime per frame.
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Broadcast(running, "FixedUpdate");
                Physics.StepBodies(Time.fixedDeltaTime);
            }
            // Trigger enter, stay and exit checks run once per frame here, after all fixed steps.
            // In Unity they follow each physics step inside the fixed loop.
            Physics.StepTriggers(touching);
            Broadcast(running, "Update");
            Broadcast(running, "LateUpdate");
            foreach (var g in live.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray())
                    {
                        // Legacy animations advance after LateUpdate here. In Unity they are
                        // evaluated between Update and LateUpdate, so LateUpdate can override
                        // animated values there but not here.
                        if (c is Animation anim && anim.enabled && !anim.destroyed) anim.Advance(Time.deltaTime);
                        // An AudioSource advances here even when it is disabled. In Unity,
                        // disabling the component stops its playback.
                        if (c is AudioSource src && !src.destroyed) src.Advance(Time.unscaledDeltaTime);
                    }
            // OnGUI is called once per frame here. Unity calls it at least twice per frame, for
            // layout and repaint, and again for each input event.
            Broadcast(running, "OnGUI");
            RunDestroys();
        }

        public static void RunFrames(int frames) { for (int i = 0; i < frames && !quitRequested; i++) Step(); }
        public static void RunSeconds(float seconds) { RunFrames(Mathf.CeilToInt(seconds / frameTime)); }

        /// <summary>Sends an engine message (such as OnApplicationPause) to every running script.</summary>
        public static void BroadcastMessage(string message, object value)
        {
            foreach (var mb in Running()) Call(mb, message, value, true);
        }

        /// <summary>Queues a touch down and up on the named collider's screen position; false if none is there.</summary>
        public static bool Tap(string name)
        {
            var g = FindByName(name);
            var col = g == null ? null : g.GetComponent<Collider>();
            var cam = Camera.main;
            if (col == null || cam == null) return false;
            Vector2 p = cam.WorldToScreenPoint(col.bounds.center);
            Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Began });
            Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Ended });
            return true;
        }

        internal static void Write(LogType type, string text)
        {
            Log.Add(text);
            if (type == LogType.Exception) Exceptions.Add(text);
            Logged?.Invoke(type, text);
        }

        internal static void Sound(string text) { SoundPlayed?.Invoke(text); }
        internal static void Loading(string path) { AssetLoaded?.Invoke(path); }
    }
}
