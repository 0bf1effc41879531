// Stand-in for UnityEngine.Ray: an origin and a unit direction.
namespace UnityEngine
{
    /// <summary>
    /// Normalizes direction on each set, so GetPoint distances are in world units.
    /// </summary>
    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction) : this()
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get { return dir; }
            set { dir = value.normalized; }
        }

        public Vector3 GetPoint(float distance) { return origin + dir * distance; }
    }
}
