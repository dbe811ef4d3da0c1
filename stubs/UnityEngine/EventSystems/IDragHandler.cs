// Stand-in for UnityEngine.EventSystems.IDragHandler.
namespace UnityEngine.EventSystems
{
	public interface IDragHandler
	{
		void OnDrag(PointerEventData pEventData);
	}
}
