// Stand-in for UnityEngine.SerializeField: a private field that Unity saves and copies in Instantiate.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
