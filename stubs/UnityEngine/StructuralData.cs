// Scaffold: structural engine types that carry no used members.
namespace UnityEngine
{
    public class Light : Behaviour { }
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
