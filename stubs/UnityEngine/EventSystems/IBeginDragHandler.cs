// Stand-in for UnityEngine.EventSystems.IBeginDragHandler: the UI event handler for OnBeginDrag.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
