// Stand-in for the Unity engine's built-in components and assets: cameras, lights, renderers, sound,
// animation, canvases and rects, the blank art the host fills in, and the movement and physics
// members the scripts call.
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }

    public class Camera : Behaviour
    {
        public float depth;

        public static Camera main
        {
            get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state the last Play asked for.</summary>
        public string currentState { get; private set; }
        public void Play(string stateName) { currentState = stateName; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    /// <summary>A UI rect in screen coordinates.</summary>
    public class RectTransform : Component
    {
        public Rect rect;
        public Vector2 anchoredPosition;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return rect.rect.Contains(screenPoint);
        }

        /// <summary>The point from the rect's centre; true when it is inside the rect.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.rect.x - rect.rect.width / 2, screenPoint.y - rect.rect.y - rect.rect.height / 2);
            return rect.rect.Contains(screenPoint);
        }
    }
}
