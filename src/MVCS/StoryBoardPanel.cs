/*
 * StoryBoardPanel derives from BasePanel and adds nothing of its own.
 */
namespace MVCS
{
    public class StoryBoardPanel : BasePanel
    {
    }
}
