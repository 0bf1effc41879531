// Stand-in for UnityEngine.BoxCollider: a box collider (center, size in local space).
namespace UnityEngine
{
    public class BoxCollider : UnityEngine.Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 BoxCenter => center;
        internal override Vector3 BoxSize => size;
    }
}
