/*
 * Declares an empty NewFilterCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class NewFilterCommon
    {
    }
}
