/*
 * Declares an empty SqliteHelper class in the MVCS namespace.
 */
namespace MVCS
{
    public class SqliteHelper
    {
    }
}
