// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): a tree of objects with components, run frame by frame by EngineHost.
// Not the engine: only what the game's code calls, written for these machines.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_Destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_Destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Removes the object after t seconds (at the end of the frame for 0).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            EngineHost.ScheduleDestroy(obj, t);
        }

        /// <summary>A copy of the object (a prefab) and all below it, in the scene.</summary>
        public static Object Instantiate(Object original) { return ((GameObject)original).CloneTree(null); }

        internal virtual void DestroyNow() { m_Destroyed = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool m_Active = true;
        internal bool m_Touched;
        internal bool m_IsAsset;
        internal readonly List<Component> m_Components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool active, bool asset = false)
        {
            this.name = name;
            m_Active = active;
            m_IsAsset = asset;
            transform = new Transform();
            transform.Attach(this);
            m_Components.Add(transform);
            if (!asset) EngineHost.Register(this);
        }

        public bool activeSelf { get { return m_Active; } }
        /// <summary>The object's own flag, as the host's screens are laid out.</summary>
        public bool activeInHierarchy { get { return m_Active && !m_Destroyed; } }

        public void SetActive(bool value)
        {
            m_Touched = true;
            if (m_Active == value) return;
            m_Active = value;
            // Only this object's behaviours are woken, and no OnEnable runs, whereas Unity also
            // wakes the active children and sends OnEnable.
            if (value)
            {
                foreach (Component c in m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.EnsureAwake();
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            m_Components.Add(c);
            if (c is MonoBehaviour mb && m_Active && !m_IsAsset && !EngineHost.Building) mb.EnsureAwake();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>
        /// An engine or NGUI widget is made on first use, as the scene would hold it; the game's own
        /// scripts come only where the host's scene table (or AddComponent) puts them.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            if (type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
                return AddComponent(type);
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive and destroyed objects are searched too; Unity's default skips inactive
            // ones.
            foreach (Component c in m_Components) if (c is T t) return t;
            foreach (Transform child in transform.m_Children)
            {
                T t = child.gameObject.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default(T);
        }

        public static GameObject FindWithTag(string tag)
        {
            // Inactive objects match as well, and an unknown tag gives null; Unity returns only
            // active objects and throws for a tag that is not defined.
            foreach (GameObject go in EngineHost.Objects)
                if (go.tag == tag && !go.m_Destroyed) return go;
            return null;
        }

        internal GameObject CloneTree(Transform parent)
        {
            // Each copy is made active and gets fresh components of the same types, so no field
            // values are carried over; Unity keeps the original's active state and serialized
            // fields.
            GameObject copy = new GameObject(name, true);
            copy.tag = tag;
            copy.layer = layer;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component c in m_Components)
                if (!(c is Transform)) copy.AddComponent(c.GetType());
            foreach (Transform child in transform.m_Children.ToArray())
                child.gameObject.CloneTree(copy.transform);
            return copy;
        }

        internal override void DestroyNow()
        {
            foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in m_Components) c.m_Destroyed = true;
            if (transform.parent != null) transform.parent.m_Children.Remove(transform);
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal void Attach(GameObject go) { gameObject = go; name = go.name; }

        internal override void DestroyNow()
        {
            // Unity refuses to destroy a Transform, but here that destroys the whole object.
            if (this is Transform) { gameObject.DestroyNow(); return; }
            gameObject.m_Components.Remove(this);
            base.DestroyNow();
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.m_Components)
                    if (c is T found) return found;
            // When no parent holds T, this falls back to GetComponent, which makes an engine
            // component on this object where Unity returns null.
            return GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Awake runs when the component is added to an active object (or when its object first opens);
    /// Start runs before the first Update; Update runs once a frame while enabled on an active object.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started;
        private static readonly Dictionary<Type, MethodInfo[]> s_Messages = new Dictionary<Type, MethodInfo[]>();

        private MethodInfo Message(int index)
        {
            Type type = GetType();
            if (!s_Messages.TryGetValue(type, out MethodInfo[] methods))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // Only these four messages are sent, so OnEnable, OnDisable, OnDestroy and the
                // other messages Unity calls never run.
                string[] names = { "Awake", "Start", "Update", "LateUpdate" };
                methods = new MethodInfo[names.Length];
                for (int i = 0; i < names.Length; i++)
                    for (Type t = type; t != null && methods[i] == null; t = t.BaseType)
                        methods[i] = t.GetMethod(names[i], flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                s_Messages[type] = methods;
            }
            return methods[index];
        }

        private void Call(int index)
        {
            MethodInfo m = Message(index);
            if (m == null) return;
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { EngineHost.ReportException(this, e.InnerException); }
        }

        internal void EnsureAwake()
        {
            if (m_Awoken || m_Destroyed) return;
            m_Awoken = true;
            Call(0);
        }

        internal void Tick()
        {
            if (m_Destroyed || !enabled || !gameObject.activeInHierarchy) return;
            EnsureAwake();
            EnsureStarted();
            if (m_Destroyed || !enabled || !gameObject.activeInHierarchy) return;
            Call(2);
        }

        internal void EnsureStarted()
        {
            if (m_Started) return;
            m_Started = true;
            Call(1);
        }

        internal void LateTick()
        {
            if (m_Destroyed || !enabled || !gameObject.activeInHierarchy || !m_Started) return;
            Call(3);
        }
    }
}
