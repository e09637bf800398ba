// Stand-in for the Unity engine's script attributes (not the Unity engine's types): markers the stand-in reads.
using System;

namespace UnityEngine
{
    /// <summary>Marks a non-public field as saved and cloned (JsonUtility, Instantiate).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Inspector heading; there is no inspector here, so it has no effect.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>Editor-mode marker; there is no editor here, so it has no effect.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
