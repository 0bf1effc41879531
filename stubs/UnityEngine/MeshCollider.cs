// Stand-in for UnityEngine.MeshCollider: hit as its bounds, a unit box (no meshes here).
namespace UnityEngine
{
    public class MeshCollider : UnityEngine.Collider
    {
    }
}
