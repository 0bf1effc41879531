/*
 * Declares an empty NewPanelCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class NewPanelCommon
    {
    }
}
