// Stand-in for UnityEngine.Sprite: a rect of a texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        Sprite(Texture2D texture, Rect rect)
        {
            this.texture = texture;
            this.rect = rect;
        }

        public Rect rect { get; }
        public Texture2D texture { get; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is ignored in this stub, while Unity keeps it as the sprite's
            // pivot.
            return new Sprite(texture, rect);
        }
    }
}
