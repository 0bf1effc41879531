// Stand-in for UnityEngine.UI.Selectable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        /// <summary>The Image on the same object (as Unity picks on creation).</summary>
        public Image image => GetComponent<Image>();

        public bool interactable { get; set; } = true;
    }
}
