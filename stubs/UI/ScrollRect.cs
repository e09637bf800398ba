// Stand-in for UnityEngine.UI.ScrollRect (not the Unity engine's type): keeps a scroll position that drags move.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Scrolled content. With no layout here, the content is taken as one screen wider and taller than its view:
    /// a drag over the whole screen moves normalizedPosition by 1 on each scrolling axis (clamped to 0..1).
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        public bool horizontal = true;
        public bool vertical = true;
        public Vector2 normalizedPosition;

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        /// <summary>Moves the content with the pointer: dragging left scrolls toward the right end.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (horizontal) normalizedPosition.x = Mathf.Clamp01(normalizedPosition.x - eventData.delta.x / Screen.width);
            if (vertical) normalizedPosition.y = Mathf.Clamp01(normalizedPosition.y - eventData.delta.y / Screen.height);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
