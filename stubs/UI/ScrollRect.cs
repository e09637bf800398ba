// Stand-in for UnityEngine.UI.ScrollRect (not the Unity engine's type): keeps a scroll position and moves
// its content to it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Scrolled content; with no layout here, the host gives how far the content travels.</summary>
    public class ScrollRect : UIBehaviour
    {
        public bool horizontal = true;
        public bool vertical = true;
        public Transform content;
        /// <summary>Host: how far the content moves from position 0 to 1 (its size less the view's).</summary>
        public Vector2 scrollSize;
        Vector2 m_Position;

        public Vector2 normalizedPosition
        {
            get { return m_Position; }
            set
            {
                m_Position = value;
                if (content != null)
                    content.localPosition = new Vector3(-value.x * scrollSize.x, -value.y * scrollSize.y, content.localPosition.z);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
