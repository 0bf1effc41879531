// Stand-in for UnityEngine.EventSystems.IEndDragHandler: the UI event handler for OnEndDrag.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
