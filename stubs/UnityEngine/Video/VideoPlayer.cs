// Stand-in for UnityEngine.Video.VideoPlayer: holds its url, plays nothing.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url { get; set; }

        public void Pause()
        {
        }
    }
}
