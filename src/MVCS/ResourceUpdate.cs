/*
 * Declares an MVCS class that holds no fields, methods or state.
 */
namespace MVCS
{
    public class ResourceUpdate
    {
    }
}
