// Stand-in for Unity's UI (UnityEngine.UI) and its pointer events (UnityEngine.EventSystems):
// the components hold their values; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;
        public VerticalWrapMode verticalOverflow;
        /// <summary>
        /// Height is fontSize times the number of '\n'-separated lines: fontSize 14 with "a\nb"
        /// gives 28. Unity's layout also wraps and adds line spacing.
        /// </summary>
        public float preferredHeight { get { return fontSize * (1 + text.Split('\n').Length - 1); } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        /// <summary>
        /// In Unity, image reads and sets the target graphic; this stub returns the object's own
        /// Image component and ignores sets.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } set { } }
    }

    public class Button : Selectable { }

    public class Toggle : Selectable { public bool isOn; }

    public class InputField : Selectable { public string text = ""; }

    public class ScrollRect : Behaviour
    {
        public Vector2 velocity;
        public bool horizontal = true, vertical = true;
    }

    public class Shadow : Behaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance = new Vector2(1, -1);
    }
    public class Outline : Shadow { }

    public class Mask : Behaviour { }

    public class LayoutElement : Behaviour { public bool ignoreLayout; }

    public class RectOffset { public int left, right, top, bottom; }
    public class GridLayoutGroup : Behaviour { public RectOffset padding = new RectOffset(); }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.sceneRequested = sceneName; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
}
