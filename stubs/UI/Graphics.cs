// Stand-in for UnityEngine.UI Graphic, Image, Text, LayoutElement and the button family (not the Unity engine's
// types): UI components that keep what they are told, for the host to show, and buttons that run their onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A drawn UI element.</summary>
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        /// <summary>Sizes the element to its source image; the blank sprites have no pixel size, so nothing changes.</summary>
        public virtual void SetNativeSize() { }
    }

    /// <summary>A graphic that a mask may clip.</summary>
    public abstract class MaskableGraphic : Graphic { }

    /// <summary>Shows a sprite, filled to fillAmount (0 to 1).</summary>
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        float m_FillAmount = 1f;

        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    /// <summary>Shows a string.</summary>
    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    /// <summary>Overrides the layout size of its object.</summary>
    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth = -1f;
    }

    /// <summary>A UI control that can be switched off.</summary>
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        /// <summary>The Image on the same object.</summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    /// <summary>A clickable control.</summary>
    public class Button : Selectable
    {
        /// <summary>The event type of onClick.</summary>
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }
    }
}
