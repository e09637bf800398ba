// Stand-in for UnityEngine.EventSystems (not the Unity engine's types): pointer data and the UI component base.
namespace UnityEngine.EventSystems
{
    /// <summary>A pointer event: screen position and the movement since the last event, in pixels.</summary>
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 delta;

        public PointerEventData() { }
    }

    /// <summary>Base of the UI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}
