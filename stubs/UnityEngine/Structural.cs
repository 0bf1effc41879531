// Stand-in for Unity's base types that carry no members of their own here (yield instructions, attributes, UI bases).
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
}
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public interface IEventSystemHandler { }
    public class BaseEventData { }
}
