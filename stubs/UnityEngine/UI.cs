// Stand-in for the Unity engine (UnityEngine.UI): the UI components as holders of their state; Button
// and Toggle answer pointer clicks.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] Sprite overrideSpriteField;
        public float fillAmount = 1;
        public Sprite overrideSprite { get => overrideSpriteField ?? sprite; set => overrideSpriteField = value; }
        // Placeholder art has no pixel size, so the native size leaves the rect as it is.
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData) { if (interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn = true;
        public void OnPointerClick(PointerEventData eventData) { if (interactable) onValueChanged.Invoke(isOn = !isOn); }
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class CanvasScaler : MonoBehaviour { }
}
