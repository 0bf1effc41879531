/*
 * Declares an empty UserBehaviorPost class in the MVCS namespace.
 */
namespace MVCS
{
    public class UserBehaviorPost
    {
    }
}
