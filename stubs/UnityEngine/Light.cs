// Stand-in for UnityEngine.Light: holds its values, lights nothing.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
        public Color color { get; set; } = Color.white;
        public LightShadows shadows { get; set; }
    }
}
