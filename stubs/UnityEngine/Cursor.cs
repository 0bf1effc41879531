// Stand-in for UnityEngine.Cursor: the cursor's visibility (nothing is drawn).
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }
}
