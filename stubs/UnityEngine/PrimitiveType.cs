// Stand-in for UnityEngine.PrimitiveType: the built-in shapes of CreatePrimitive.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Plane,
        Quad,
    }
}
