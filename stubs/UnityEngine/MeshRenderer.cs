// Stand-in for UnityEngine.MeshRenderer: draws nothing.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
