// Stand-in for UnityEngine.HideInInspector: hides a field from the inspector.
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
