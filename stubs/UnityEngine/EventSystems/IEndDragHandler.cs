// Stand-in for UnityEngine.EventSystems.IEndDragHandler.
namespace UnityEngine.EventSystems
{
	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData pEventData);
	}
}
