// Stand-in for the Unity engine's Renderer, SpriteRenderer, ParticleSystem, CanvasGroup and Camera (not the Unity
// engine's types): components that keep what they are told, for the host to show.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Draws its object when enabled; nothing is drawn here.</summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Draws a sprite.</summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Particle effect: only whether it is playing.</summary>
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    /// <summary>Fades a UI subtree.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>Scene camera (orthographic, 2D).</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object, or null.</summary>
        public static Camera main
        {
            get { return Engine.LiveObjects().OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera"); }
        }
    }
}
