/*
 * MouseScrollController is not a MonoBehaviour, so its empty Update runs only if something calls
 * it.
 */
namespace MVCS
{
    public class MouseScrollController
    {
        public void Update()
        {
        }
    }
}
