// Stand-in for UnityEngine.UI.Selectable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        Image targetImage;

        /// <summary>The Image set here, else the one on the same object (as Unity picks on creation).</summary>
        public Image image
        {
            get { return targetImage ? targetImage : GetComponent<Image>(); }
            set { targetImage = value; }
        }

        public bool interactable { get; set; } = true;
    }
}
