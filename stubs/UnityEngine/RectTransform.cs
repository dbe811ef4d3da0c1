// Stand-in for UnityEngine.RectTransform: a UI element's place.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
