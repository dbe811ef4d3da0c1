// Stand-in for UnityEngine.EventSystems.IBeginDragHandler.
namespace UnityEngine.EventSystems
{
	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData pEventData);
	}
}
