// Stand-in for UnityEngine.Collider: a ray target shaped as the unit box in its transform's space.
namespace UnityEngine
{
    public class Collider : UnityEngine.Component
    {
        public bool enabled { get; set; } = true;
    }
}
