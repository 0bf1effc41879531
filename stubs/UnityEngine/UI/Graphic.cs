// Stand-in for UnityEngine.UI.Graphic: holds its colour, draws nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
        public virtual Color color { get; set; } = Color.white;
        public virtual Texture mainTexture => null;
    }
}
