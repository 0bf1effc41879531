// Stand-in for UnityEngine.Rect: a 2D rectangle by position and size.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) : this()
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }

        public float xMin => x;
        /// <summary>
        /// Read-only in this stub, unlike Unity, where setting xMin or yMin keeps the far edge
        /// fixed.
        /// </summary>
        public float yMin => y;
    }
}
