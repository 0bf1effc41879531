/*
 * Declares an empty BottomBarControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class BottomBarControl
    {
    }
}
