// Stand-in for UnityEngine.EventSystems.IPointerUpHandler: the UI event handler for OnPointerUp.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
