/*
 * Declares an empty ExportToPayControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class ExportToPayControl
    {
    }
}
