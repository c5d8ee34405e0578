// Stand-in for the Unity engine's UI components (Canvas, Text, Image) and screen-point tests; nothing is drawn.
namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public static class RectTransformUtility
	{
		// Is the screen point (pixels from the bottom-left) inside rect as placed on screen?
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Rect r = rect.ScreenRect();
			return screenPoint.x >= r.xMin && screenPoint.x <= r.xMax && screenPoint.y >= r.yMin && screenPoint.y <= r.yMax;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public RectTransform rectTransform { get { return this.transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
