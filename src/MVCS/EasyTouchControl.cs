/*
 * Declares an empty EasyTouchControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class EasyTouchControl
    {
    }
}
