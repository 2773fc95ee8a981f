// Stand-in for the Unity engine's scroll view: it holds its content and positions; nothing is drawn.
namespace UnityEngine.UI
{
    public class ScrollRect : Component
    {
        public RectTransform content;
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition;
    }
}
