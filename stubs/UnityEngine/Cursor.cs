// Stands in for UnityEngine.Cursor: only the visibility flag, held and not drawn.
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible { get; set; }
    }
}
