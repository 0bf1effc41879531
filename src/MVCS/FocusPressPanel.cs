using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class FocusPressPanel : MonoBehaviour
    {
        Toggle mFocusToggle;

        void Awake()
        {
            mFocusToggle = transform.Find("FocusToggle").GetComponent<Toggle>();
        }

        /// <summary>
        /// The focal-length toggle can be used only in the unlocked (VIP) state.
        /// </summary>
        public void SetUpdataFoucsState(bool state)
        {
            mFocusToggle.interactable = state;
        }
    }
}
