// Stands in for Runtime Transform Gizmos' Gizmo: the base of the transform gizmos (none is drawn here).
namespace RTEditor
{
    public abstract class Gizmo : UnityEngine.MonoBehaviour
    {
    }
}
