/*
 * Declares ResourceDownload, whose only member is the public flag isDowonLoing, false by default.
 */
namespace MVCS
{
    public class ResourceDownload
    {
        public bool isDowonLoing;
    }
}
