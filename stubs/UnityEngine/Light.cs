// Stand-in for UnityEngine.Light: holds its values, lights nothing.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
    }
}
