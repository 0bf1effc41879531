/*
 * Declares an empty FilterTypeCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class FilterTypeCommon
    {
    }
}
