using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class TwoDBrushPanel : MonoBehaviour
    {
        public Slider brushSlider;
        public Toggle StartbrushToggle;

        void Awake()
        {
            brushSlider = transform.Find("brushSlider").GetComponent<Slider>();
            StartbrushToggle = transform.Find("StartbrushToggle").GetComponent<Toggle>();
        }

        /// <summary>
        /// The brush toggle can be used only in the unlocked (VIP) state.
        /// </summary>
        public void SetStartBrushTroggleState(bool state)
        {
            StartbrushToggle.interactable = state;
        }
    }
}
