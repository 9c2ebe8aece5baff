// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// fake null, deferred Destroy, Find, Instantiate clones and component lifecycle. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    /// <summary>
    /// The required type is discarded and AddComponent never consults this attribute, so nothing is
    /// added automatically as Unity does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }

    public class Object
    {
        static int nextId = 1;
        int id = nextId++;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }
        public int GetInstanceID() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (IsNull(a) && IsNull(b)) return true;
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return this == (o as Object) && (o is Object || o == null); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.FindLive(type);
            var arr = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { var f = Engine.FindLive(type); return f.Count > 0 ? f[0] : null; }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        internal Object ShallowCopy() { var c = (Object)MemberwiseClone(); c.id = nextId++; c.destroyed = false; return c; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        bool activeSelfValue = true;
        /// <summary>
        /// Any string can be stored here; Unity's tag setter throws for a tag that isn't defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            this.components.Add(t);
            Engine.Register(this);
            foreach (var c in components) AddComponent(c);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { var p = transform.parent; return activeSelfValue && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (live && was != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // a RectTransform takes the Transform's place, as in Unity
                var old = transform;
                var rt = (Transform)Activator.CreateInstance(type, true);
                rt.go = this;
                rt.CopyFrom(old);
                components[0] = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (live) Engine.ComponentAdded(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { foreach (var c in components) if (!c.destroyed && c is T t) return t; return default(T); }
        public T[] GetComponents<T>() { return ToTyped<T>(Collect(typeof(T), false, true)); }
        public T GetComponentInChildren<T>() { var a = Collect(typeof(T), true, false); return a.Length > 0 ? (T)(object)a[0] : default(T); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return ToTyped<T>(Collect(typeof(T), true, includeInactive)); }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; !ReferenceEquals(t, null); t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null && !(c is Object o && o == null)) return c; }
            return default(T);
        }

        internal Component[] Collect(Type type, bool deep, bool includeInactive)
        {
            var list = new List<Component>();
            CollectInto(list, type, deep, includeInactive, true);
            return list.ToArray();
        }
        void CollectInto(List<Component> list, Type type, bool deep, bool includeInactive, bool top)
        {
            if (!top && !includeInactive && !activeInHierarchy) return;
            if (top && deep && !includeInactive && !activeInHierarchy) return;
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            if (deep) foreach (var ch in transform.children) ch.gameObject.CollectInto(list, type, true, includeInactive, false);
        }
        static T[] ToTyped<T>(Component[] a) { var r = new T[a.Length]; for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i]; return r; }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true, options); }

        public static GameObject Find(string name) { return Engine.FindByName(name); }
        /// <summary>
        /// A tag that isn't defined simply gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var g in Engine.LiveObjects()) if (g.activeInHierarchy && g.tag == tag) list.Add(g);
            return list.ToArray();
        }
    }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

        // Engine components copy their own state when the object is instantiated.
        internal virtual void OnCloned(Func<object, object> remap) { }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (go != null && go.live && go.activeInHierarchy && !destroyed) Engine.EnabledChanged(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // The scripts call Invoke nowhere, so there is never a pending call to cancel.
        public void CancelInvoke() { }
    }

}
