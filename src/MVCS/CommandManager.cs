/*
 * CommandManager is not a MonoBehaviour, so Unity never calls its empty Update on its own.
 */
namespace MVCS
{
    public class CommandManager
    {
        public void Update()
        {
        }
    }
}
