/*
 * Declares an empty FloorManager class in the MVCS namespace.
 */
namespace MVCS
{
    public class FloorManager
    {
    }
}
