// Stand-in for UnityEngine.EventSystems.IPointerExitHandler: the UI event handler for OnPointerExit.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
