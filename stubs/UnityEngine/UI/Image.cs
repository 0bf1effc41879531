// Stand-in for UnityEngine.UI.Image: holds its sprite, draws nothing.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }
}
