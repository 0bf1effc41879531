// Stand-in for UnityEngine.BoxCollider: a box collider of Unity's default size, the unit box.
namespace UnityEngine
{
    public class BoxCollider : UnityEngine.Collider
    {
    }
}
