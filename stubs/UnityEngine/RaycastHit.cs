// Stand-in for UnityEngine.RaycastHit: what Physics.Raycast hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
}
