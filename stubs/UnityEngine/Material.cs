// Stand-in for UnityEngine.Material: holds its values, draws nothing.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }

        public bool SetPass(int pass)
        {
            return true;
        }
    }
}
