// Stand-in for UnityEngine.Space: the space a move or rotation is given in.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self,
    }
}
