// Stand-in for UnityEngine.EventSystems.IDragHandler: the UI event handler for OnDrag.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
