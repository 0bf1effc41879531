// Stand-in for UnityEngine.Cursor: the cursor's visibility and image (nothing is drawn).
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }
}
