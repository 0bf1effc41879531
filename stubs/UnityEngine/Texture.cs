// Stand-in for UnityEngine.Texture: the base of the pixel holders (rows from the bottom, as in Unity).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal Color[] pixels;

        public virtual int height { get; set; }
        public virtual int width { get; set; }

        internal void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color[w * h];
        }
    }
}
