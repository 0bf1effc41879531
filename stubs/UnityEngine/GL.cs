// Stand-in for UnityEngine.GL: immediate-mode drawing that draws nothing.
namespace UnityEngine
{
    public class GL
    {
        public const int LINES = 1;
        public const int QUADS = 7;

        public static void Begin(int mode) { }
        public static void Color(Color c) { }
        public static void End() { }
        /// <summary>
        /// Sets no matrix; Unity maps vertex coordinates to screen pixels.
        /// </summary>
        public static void LoadPixelMatrix() { }
        public static void PopMatrix() { }
        public static void PushMatrix() { }
        public static void Vertex3(float x, float y, float z) { }
    }
}
