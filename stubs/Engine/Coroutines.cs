// Stand-in for the Unity engine's coroutine types (Coroutine, YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, AsyncOperation). Not the real engine: the Engine frame loop steps these.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>Base of the values a coroutine may yield to wait.</summary>
    public class YieldInstruction { }

    /// <summary>Waits the given seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Waits until the end of the current frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A background job (scene load) the game can wait on.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    /// <summary>A running coroutine: an iterator stepped by the frame loop.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_Name;
        internal bool m_Done;
        internal object m_Wait;
        internal double m_Until;
        internal int m_Frame;
        internal Coroutine m_Parent;

        internal Coroutine() { }

        /// <summary>Whether what it waits for has come (in the main pass, or the end-of-frame pass).</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (m_Done) return false;
            if (m_Wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (m_Wait is Coroutine c) return c.m_Done;
            if (m_Wait is AsyncOperation op) return op.isDone;
            if (Engine.s_Frame <= m_Frame) return false;
            return !(m_Wait is WaitForSeconds) || Engine.s_Time >= m_Until - 1e-6;
        }

        /// <summary>Runs the iterator to its next yield; nested iterators run as coroutines it waits for.</summary>
        internal void Step()
        {
            while (!m_Done)
            {
                bool more;
                try { more = m_Routine.MoveNext(); }
                catch (Exception e) { Engine.Report(e); more = false; }
                if (m_Done) return;
                if (!more)
                {
                    m_Done = true;
                    if (m_Parent != null && m_Parent.m_Wait == this && !m_Parent.m_Done) m_Parent.Step();
                    return;
                }
                m_Wait = m_Routine.Current;
                m_Frame = Engine.s_Frame;
                if (m_Wait is IEnumerator nested) m_Wait = Engine.StartCoroutine(m_Owner, nested, null);
                if (m_Wait is Coroutine child)
                {
                    if (child.m_Done) continue;
                    child.m_Parent = this;
                }
                else if (m_Wait is WaitForSeconds w) m_Until = Engine.s_Time + w.m_Seconds;
                return;
            }
        }
    }
}
