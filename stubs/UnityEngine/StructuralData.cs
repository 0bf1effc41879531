// Stand-in for Unity's structural UI and event types that carry no members of their own.
namespace UnityEngine.UI
{
    public class MaskableGraphic : Graphic { }
}
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
