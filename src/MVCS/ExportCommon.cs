/*
 * Declares an empty ExportCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class ExportCommon
    {
    }
}
