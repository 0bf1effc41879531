// Stand-in for UnityEngine.RectTransform: a UI transform with a size; anchors and pivot stay at the centre.
namespace UnityEngine
{
    public class RectTransform : UnityEngine.Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        /// <summary>The rectangle of sizeDelta around the pivot at its centre.</summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
