// Stand-in for UnityEngine.TextureFormat: pixels are kept as Colors whatever the format.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32,
        RGBA32,
    }
}
