// Stand-in for UnityEngine.Events.UnityEvent (not the Unity engine's type): a plain list of callbacks.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Callback without arguments.</summary>
    public delegate void UnityAction();

    /// <summary>
    /// Event whose listeners are called in the order added. The host's listeners stand in for the editor's
    /// On Click lists, so Instantiate copies them with the rest of the component.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>Calls every listener; a listener added or removed during the call takes effect next time.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}
