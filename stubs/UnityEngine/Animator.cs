// Stand-in for UnityEngine.Animator: animates nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }
}
