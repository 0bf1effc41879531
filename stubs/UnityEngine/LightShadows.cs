// Stand-in for UnityEngine.LightShadows.
namespace UnityEngine
{
    public enum LightShadows
    {
        None,
        Soft,
    }
}
