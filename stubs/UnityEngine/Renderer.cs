// Stand-in for UnityEngine.Renderer: holds its material, draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; }
        public bool enabled { get; set; } = true;
    }
}
