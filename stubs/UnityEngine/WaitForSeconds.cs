// Stand-in for UnityEngine.WaitForSeconds: a coroutine wait of game time.
namespace UnityEngine
{
    public class WaitForSeconds : UnityEngine.YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
