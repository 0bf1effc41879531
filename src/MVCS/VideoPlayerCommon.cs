/*
 * Declares an empty VideoPlayerCommon class in the MVCS namespace.
 */
namespace MVCS
{
    public class VideoPlayerCommon
    {
    }
}
