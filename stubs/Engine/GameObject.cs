// Stand-in for the Unity engine's GameObject. Not the real engine: a list of components with a
// transform, an active flag and reflection-based messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object in the scene: a transform, components, layer, tag and active flag.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true, m_DontDestroy;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform)) { }
        internal GameObject(string name, Type transformType)
        {
            m_Name = name;
            m_Transform = (Transform)Activator.CreateInstance(transformType, true);
            Attach(m_Transform);
            Engine.s_Objects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
        }

        /// <summary>Switches the object; components below get OnEnable/OnDisable (and Awake the first time).</summary>
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.SyncTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (c is T t) return t;
            return default(T);
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in m_Transform.m_Children)
            {
                var found = child.m_GameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }
        internal T GetComponentInParent<T>() where T : Component
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                var c = t.m_GameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Constructs T (its field initialisers run) and attaches it; Awake and OnEnable at once when active.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                m_Transform.ReplaceWith((Transform)Activator.CreateInstance(type, true));
                return m_Transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Sync(c);
            return c;
        }
        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        /// <summary>Calls the method on every component that has it; an IEnumerator result runs as a coroutine.</summary>
        public void SendMessage(string methodName) { Send(methodName, null); }
        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }
        void Send(string methodName, object[] args)
        {
            foreach (var c in m_Components.ToArray())
                if (!c.m_Destroyed) Engine.CallMethod(c, methodName, args, true);
        }
    }
}
