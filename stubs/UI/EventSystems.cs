// Stand-in for UnityEngine.EventSystems (not the Unity engine's types): pointer data and the UI component base.
namespace UnityEngine.EventSystems
{
    /// <summary>A pointer event; no pointer data is kept here.</summary>
    public class PointerEventData
    {
        public PointerEventData() { }
    }

    /// <summary>Base of the UI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}
