// Stand-in for UnityEngine.EventSystems.IPointerDownHandler: the UI event handler for OnPointerDown.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
