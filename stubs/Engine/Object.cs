// Stand-in for the Unity engine's Object, Component, Behaviour and MonoBehaviour. Not the real engine:
// a small plain-C# model that runs the messages, coroutines and invokes the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object; a destroyed one compares equal to null.</summary>
    public class Object
    {
        static int s_NextId;
        internal readonly int m_Id = ++s_NextId;
        internal string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && m_Destroyed; }
        public override int GetHashCode() { return m_Id; }
        public override string ToString() { return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.s_PendingDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object { return Cloner.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Cloner.Clone(original, parent); }

        /// <summary>A component of that type on an active-in-hierarchy object, or null.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.s_Objects.ToArray())
                if (!go.m_Destroyed && go.activeInHierarchy)
                    foreach (var c in go.m_Components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>Keeps the object's root (and so its children) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) throw new ArgumentNullException(nameof(target));
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); return o; }
    }

    /// <summary>Something attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken, m_Started, m_On;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        /// <summary>Whether this component counts as switched on (Behaviours: enabled).</summary>
        internal virtual bool SelfEnabled { get { return true; } }
    }

    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public virtual bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; if (m_GameObject != null) Engine.Sync(this); }
        }
        public bool isActiveAndEnabled { get { return m_On; } }
        internal override bool SelfEnabled { get { return m_Enabled; } }
    }

    /// <summary>Base of the game's scripts: coroutines and timed invokes.</summary>
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.CallMethod(this, methodName, null, false) is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.s_Coroutines) if (c.m_Owner == this && c.m_Name == methodName) c.m_Done = true;
        }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.s_Invokes.Add(new Engine.Invocation { owner = this, name = methodName, at = Engine.s_Time + time, rate = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.s_Invokes.Add(new Engine.Invocation { owner = this, name = methodName, at = Engine.s_Time + time, rate = repeatRate });
        }
        public void CancelInvoke() { Engine.s_Invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Engine.s_Invokes.RemoveAll(i => i.owner == (object)this && i.name == methodName); }
    }
}
