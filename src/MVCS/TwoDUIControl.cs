/*
 * Declares an empty TwoDUIControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class TwoDUIControl
    {
    }
}
