// Stand-in for UnityEngine.EventSystems.PointerEventData: a pointer event's position and movement.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : UnityEngine.EventSystems.BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }
}
