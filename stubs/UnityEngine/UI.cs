// Stand-in for the Unity engine's UI and event system: graphics with a colour, text, images, bars,
// buttons, toggles, outlines and pointer events. Nothing is drawn; the host prints what they show.
namespace UnityEngine.UI
{
    /// <summary>
    /// Widgets hold bare fields; Graphic is concrete here, unlike Unity's abstract one.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor = Color.black;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
    }

    public class Selectable : MonoBehaviour
    {
        public ColorBlock colors;
        Image targetImage;

        public Image image
        {
            // Unlike Unity's cast of the target graphic, this adds an Image when none exists.
            get { return targetImage ?? (targetImage = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); }
            set { targetImage = value; }
        }
    }

    public class Button : Selectable { }

    public class Scrollbar : Selectable
    {
        public float size;
    }

    public class Toggle : Selectable
    {
        public bool isOn = true;
    }

    public class CanvasScaler : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
        public int pointerId;
        public Camera pressEventCamera;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
