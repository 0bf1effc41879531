// Stand-in for UnityEngine.TextMesh: holds its text, draws nothing.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public Color color { get; set; }
        public TextAnchor anchor { get; set; }
        public string text { get; set; }
    }
}
