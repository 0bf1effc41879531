using cakeslice;
using UnityEngine;

namespace Manager
{
    public class BaseItem : MonoBehaviour
    {
        public bool CanDrag { get; set; }
        public bool IsLock { get; set; }

        /// <summary>
        /// Turns the item's outline on or off; the outline is added the first time.
        /// </summary>
        public void ShowOrHideOutline(bool isShow)
        {
            Outline outline = GetComponent<Outline>();
            if (!outline)
            {
                outline = gameObject.AddComponent<Outline>();
            }
            outline.enabled = isShow;
        }
    }
}
