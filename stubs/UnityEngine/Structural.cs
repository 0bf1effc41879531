// Scaffold: structural engine types that carry no used members.
namespace UnityEngine
{
    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class PropertyAttribute : System.Attribute { }
    public class Light : Behaviour { }
}
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public interface IEventSystemHandler { }
    public class BaseEventData { }
}
namespace UnityEngine.UI
{
    public class MaskableGraphic : Graphic { }
    public partial class Button { public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { } }
    public partial class Toggle { public class ToggleEvent : UnityEngine.Events.UnityEvent<bool> { } }
}
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public abstract class UnityEventBase { }
}
