// Stand-in for UnityEngine.CursorMode: how a cursor image is drawn.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto,
    }
}
