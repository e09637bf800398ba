// Stand-in for the Unity engine's player loop. Not the real engine: a plain frame loop of fixed 0.02 s
// frames that the host and tests drive, with the live object list, messages, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Runs the frames and keeps the engine's state; the host's handle on the stand-in.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by this fixed 0.02 s (times timeScale for scaled time),
        /// whereas Unity's frame time follows the real frame rate.
        /// </summary>
        internal const float FrameTime = 0.02f;
        internal class Invocation { public MonoBehaviour owner; public string name; public double at; public float rate; }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Object> s_PendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<Component> s_StartQueue = new List<Component>();
        internal static double s_Time, s_Unscaled;
        internal static int s_Frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The project's layer table: index = layer number (the host fills it).</summary>
        public static string[] LayerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }
        internal static void RequestQuit() { QuitRequested = true; }

        /// <summary>All live root GameObjects, in creation order.</summary>
        public static List<GameObject> Roots()
        {
            var list = new List<GameObject>();
            foreach (var go in s_Objects) if (!go.m_Destroyed && go.m_Transform.m_Parent == null) list.Add(go);
            return list;
        }

        /// <summary>Every live GameObject followed by its components, in creation order.</summary>
        internal static IEnumerable<Object> LiveObjects()
        {
            foreach (var go in s_Objects.ToArray())
            {
                if (go.m_Destroyed) continue;
                yield return go;
                foreach (var c in go.m_Components.ToArray()) yield return c;
            }
        }

        /// <summary>Runs one frame: physics, Start, Update, coroutines, invokes, animator clips, end of frame.</summary>
        public static void Frame()
        {
            // Unlike Unity, this loop never calls FixedUpdate or LateUpdate, and physics steps
            // exactly once per frame instead of on its own fixed timestep.
            s_Frame++;
            s_Unscaled += FrameTime;
            s_Time += FrameTime * Time.timeScale;
            Physics2D.Step();
            var starts = s_StartQueue.ToArray();
            s_StartQueue.Clear();
            foreach (var c in starts)
                if (c.m_On && !c.m_Started && !c.m_Destroyed) { c.m_Started = true; CallMethod(c, "Start", null, true); }
            foreach (var go in s_Objects.ToArray())
                foreach (var c in go.m_Components.ToArray())
                    if (c.m_On && c.m_Started && !c.m_Destroyed) CallMethod(c, "Update", null, false);
            foreach (var co in s_Coroutines.ToArray()) if (co.Ready(false)) co.Step();
            foreach (var inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv) || s_Time < inv.at - 1e-6) continue;
                if (inv.rate > 0) inv.at += inv.rate; else s_Invokes.Remove(inv);
                CallMethod(inv.owner, inv.name, null, true);
            }
            Animator.RunDue();
            foreach (var co in s_Coroutines.ToArray()) if (co.Ready(true)) co.Step();
            while (s_PendingDestroy.Count > 0)
            {
                var pending = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (var o in pending) DestroyNow(o);
            }
            SceneManager.ProcessLoads();
            s_Coroutines.RemoveAll(c => c.m_Done);
            Input.EndFrame();
        }

        /// <summary>For tests: destroys everything at once and clears the loop's state (not PlayerPrefs or layers).</summary>
        public static void Reset()
        {
            foreach (var go in Roots()) DestroyNow(go);
            foreach (var o in LiveObjects()) o.m_Destroyed = true;
            s_Objects.Clear(); s_PendingDestroy.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_StartQueue.Clear();
            Animator.s_Runs.Clear();
            Physics2D.s_Contacts.Clear();
            SceneManager.ResetState();
            Input.Clear();
            Time.timeScale = 1;
            s_Time = s_Unscaled = 0;
            s_Frame = 0;
            QuitRequested = false;
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.</summary>
        internal static void Sync(Component c)
        {
            if (c.m_Destroyed || c.m_GameObject == null) return;
            var go = c.m_GameObject;
            bool act = go.activeInHierarchy;
            if (act && !c.m_Awoken)
            {
                c.m_Awoken = true;
                CallMethod(c, "Awake", null, true);
                act = go.activeInHierarchy && !c.m_Destroyed;
            }
            bool on = act && c.SelfEnabled;
            if (on != c.m_On)
            {
                c.m_On = on;
                if (on && !c.m_Started) s_StartQueue.Add(c);
                CallMethod(c, on ? "OnEnable" : "OnDisable", null, true);
            }
            if (!act && c is MonoBehaviour mb) StopCoroutines(mb);
            if (!c.m_On && c is Animator a) Animator.Cancel(a);
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray()) Sync(c);
            foreach (var t in go.m_Transform.m_Children.ToArray()) SyncTree(t.m_GameObject);
        }

        /// <summary>Destroys at once: OnDisable, then OnDestroy (if it woke), for the object and its children.</summary>
        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray())
                        if (c.m_On) { c.m_On = false; CallMethod(c, "OnDisable", null, false); }
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray()) { if (c.m_Awoken) CallMethod(c, "OnDestroy", null, false); Kill(c); }
                foreach (var g in all) g.m_Destroyed = true;
                var p = go.m_Transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.m_Transform);
                s_Objects.RemoveAll(g => g.m_Destroyed);
            }
            else if (o is Component c && !(o is Transform))
            {
                if (c.m_On) { c.m_On = false; CallMethod(c, "OnDisable", null, false); }
                if (c.m_Awoken) CallMethod(c, "OnDestroy", null, false);
                Kill(c);
                c.m_GameObject.m_Components.Remove(c);
            }
            else if (!(o is Transform)) o.m_Destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var t in go.m_Transform.m_Children.ToArray()) Collect(t.m_GameObject, all);
        }

        static void Kill(Component c)
        {
            c.m_Destroyed = true;
            c.m_On = false;
            if (c is MonoBehaviour mb) { StopCoroutines(mb); s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, mb)); }
            if (c is Animator a) Animator.Cancel(a);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null || owner.m_Destroyed) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
            s_Coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in s_Coroutines) if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
        }

        /// <summary>The method of that name (any access level) on the most derived type, walking base types.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_Methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) { found = m; break; }
            s_Methods[key] = found;
            return found;
        }

        /// <summary>Calls a message by name; returns its result (null when absent). An IEnumerator result may start a coroutine.</summary>
        internal static object CallMethod(Component c, string name, object[] args, bool startCoroutine)
        {
            var m = FindMethod(c.GetType(), name, args == null ? 0 : args.Length);
            if (m == null && args != null) { m = FindMethod(c.GetType(), name, 0); args = null; }
            if (m == null) return null;
            object r;
            try { r = m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
            catch (ArgumentException e) { Report(e); return null; }
            if (startCoroutine && r is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2, null);
            return r;
        }

        /// <summary>A script's exception is logged and the frame goes on, as in the engine.</summary>
        internal static void Report(Exception e) { Console.Error.WriteLine(e); }
    }
}
