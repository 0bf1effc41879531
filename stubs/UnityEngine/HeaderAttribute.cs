// Stand-in for UnityEngine.HeaderAttribute: an inspector heading over a field.
namespace UnityEngine
{
    public class HeaderAttribute : UnityEngine.PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }
}
