/*
 * Declares an empty TwoDBGControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class TwoDBGControl
    {
    }
}
