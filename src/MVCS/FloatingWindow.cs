/*
 * Declares an empty FloatingWindow class in the MVCS namespace, not a MonoBehaviour.
 */
namespace MVCS
{
    public class FloatingWindow
    {
    }
}
