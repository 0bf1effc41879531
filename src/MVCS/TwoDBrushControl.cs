/*
 * Declares an empty TwoDBrushControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class TwoDBrushControl
    {
    }
}
