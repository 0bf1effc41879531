// Stand-in for UnityEngine.Collider: a ray target shaped as a box in its transform's space.
namespace UnityEngine
{
    public class Collider : UnityEngine.Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>Centre and size of the box, in local space, that rays are tested against.</summary>
        internal virtual Vector3 BoxCenter => Vector3.zero;
        internal virtual Vector3 BoxSize => Vector3.one;
    }
}
