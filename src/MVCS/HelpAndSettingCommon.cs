/*
 * Declares an empty HelpAndSettingCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class HelpAndSettingCommon
    {
    }
}
