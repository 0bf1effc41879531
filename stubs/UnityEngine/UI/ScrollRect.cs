// Stand-in for UnityEngine.UI.ScrollRect: holds its content, scrolls nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
    }
}
