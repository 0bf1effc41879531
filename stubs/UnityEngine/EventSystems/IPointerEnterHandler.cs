// Stand-in for UnityEngine.EventSystems.IPointerEnterHandler: the UI event handler for OnPointerEnter.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
