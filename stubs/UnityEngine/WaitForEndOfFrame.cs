// Stand-in for UnityEngine.WaitForEndOfFrame: a coroutine wait until the end of the frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame : UnityEngine.YieldInstruction
    {
    }
}
