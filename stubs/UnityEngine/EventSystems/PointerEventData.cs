// Stand-in for UnityEngine.EventSystems.PointerEventData: the host fills the drag's delta.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
	}
}
