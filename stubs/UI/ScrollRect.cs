// Stand-in for UnityEngine.UI.ScrollRect (not the Unity engine's type): keeps a scroll position.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Scrolled content; with no layout here, it only keeps what it is told.</summary>
    public class ScrollRect : UIBehaviour
    {
        public bool horizontal = true;
        public bool vertical = true;
        public Vector2 normalizedPosition;

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
