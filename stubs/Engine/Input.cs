// Stand-in for the Unity engine's Time, Input, KeyCode and LayerMask. Not the real engine: values come
// from the stand-in's frame loop and from key states the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Frame times: fixed 0.02 s real frames, scaled by timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    /// <summary>Keys the game reads and the host drives.</summary>
    public enum KeyCode
    {
        Escape = 27, A = 97, D = 100, J = 106, K = 107, S = 115
    }

    /// <summary>Keyboard state set by the host; down/up flags last one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        /// <summary>Host: the key is now held or released; GetKeyDown/Up report it during the next frame.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held && s_Held.Add(key)) s_Down.Add(key);
            if (!held && s_Held.Remove(key)) s_Up.Add(key);
        }

        internal static void EndFrame() { s_Down.Clear(); s_Up.Clear(); }
        internal static void Clear() { s_Held.Clear(); EndFrame(); }
    }

    /// <summary>Layer names from the project's table (Engine.LayerNames).</summary>
    public struct LayerMask
    {
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(Engine.LayerNames, layerName); }
    }
}
