/*
 * Declares an empty FilterCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class FilterCommon
    {
    }
}
