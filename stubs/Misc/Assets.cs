// Stand-in for the Unity engine's Sprite and AudioClip assets (not the Unity engine's types): blank placeholders.
namespace UnityEngine
{
    /// <summary>Blank image asset: only its name.</summary>
    public sealed class Sprite : Object
    {
        public Sprite() { }
    }

    /// <summary>Blank sound asset: only its name.</summary>
    public sealed class AudioClip : Object
    {
        public AudioClip() { }
    }
}
