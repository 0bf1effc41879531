// Stand-in for UnityEngine.UI.RawImage: holds its texture, draws nothing.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public override Texture mainTexture => texture;
    }
}
