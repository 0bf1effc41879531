// Stand-in for UnityEngine.Material: holds its values, draws nothing.
namespace UnityEngine
{
    public class Material : Object
    {
        public bool SetPass(int pass)
        {
            return true;
        }
    }
}
