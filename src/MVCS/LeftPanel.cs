using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class LeftPanel : BasePanel
    {
        Toggle mDepthToggle;

        void Awake()
        {
            mDepthToggle = transform.Find("DepthToggle").GetComponent<Toggle>();
        }

        /// <summary>
        /// The depth-of-field toggle can be used only in the unlocked (VIP) state.
        /// </summary>
        public void SetUpdataDepthState(bool state)
        {
            mDepthToggle.interactable = state;
        }
    }
}
