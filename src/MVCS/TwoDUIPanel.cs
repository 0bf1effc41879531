using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class TwoDUIPanel : MonoBehaviour
    {
        /// <summary>
        /// Enables or disables the 2D panel's buttons.
        /// </summary>
        public void SetButtonInteractable(bool value)
        {
            foreach (Button button in GetComponentsInChildren<Button>())
            {
                button.interactable = value;
            }
        }
    }
}
