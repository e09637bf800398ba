// Stand-in for the Unity engine's Animator. Not the real engine: no clip assets; it keeps parameters and
// the state name, and runs the timed actions the host gives each clip (animation events, objects switched).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Which clock an animator runs on.</summary>
    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    /// <summary>One timed action of a clip: runs <c>time</c> seconds after the clip starts.</summary>
    public struct ClipAction
    {
        public float time;
        public Action action;
        public ClipAction(float time, Action action) { this.time = time; this.action = action; }
    }

    /// <summary>Keeps parameters and state; starting a state schedules its clip's actions.</summary>
    public class Animator : Behaviour
    {
        internal class Run { public Animator animator; public double at; public bool unscaled; public Action action; }
        internal static readonly List<Run> s_Runs = new List<Run>();

        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        Dictionary<string, ClipAction[]> m_Clips = new Dictionary<string, ClipAction[]>();

        public AnimatorUpdateMode updateMode;
        /// <summary>The last state started by Play, SetTrigger, SetBool(name, true), or the default state that
        /// SetBool(name, false) goes back to.</summary>
        public string state { get; private set; }

        /// <summary>Host: the controller's default state, started each time the animator is switched on.</summary>
        public string defaultState;
        void OnEnable() { if (defaultState != null) Begin(defaultState); }

        /// <summary>Host: the timed actions of the clip played for that state or trigger name.</summary>
        public void SetClip(string name, params ClipAction[] actions) { m_Clips[name] = actions; }

        public void Play(string stateName) { Begin(stateName); }
        public void SetTrigger(string name) { Begin(name); }
        public bool GetBool(string name) { return m_Bools.TryGetValue(name, out var v) && v; }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            m_Bools[name] = value;
            if (value && !was) Begin(name);
            else if (!value && was && state == name) Begin(defaultState);
        }

        void Begin(string name)
        {
            state = name;
            Cancel(this);
            if (!m_Enabled || m_GameObject == null || !m_GameObject.activeInHierarchy || name == null || !m_Clips.TryGetValue(name, out var actions)) return;
            bool unscaled = updateMode == AnimatorUpdateMode.UnscaledTime;
            foreach (var a in actions)
                s_Runs.Add(new Run { animator = this, at = (unscaled ? Engine.s_Unscaled : Engine.s_Time) + a.time, unscaled = unscaled, action = a.action });
        }

        internal static void Cancel(Animator a) { s_Runs.RemoveAll(r => ReferenceEquals(r.animator, a)); }

        /// <summary>Frame loop: runs the actions that are due, in scheduling order.</summary>
        internal static void RunDue()
        {
            foreach (var r in s_Runs.ToArray())
            {
                if (!s_Runs.Contains(r) || (r.unscaled ? Engine.s_Unscaled : Engine.s_Time) < r.at - 1e-6) continue;
                s_Runs.Remove(r);
                try { r.action?.Invoke(); }
                catch (Exception e) { Engine.Report(e); }
            }
        }
    }
}
