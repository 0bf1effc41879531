/*
 * On Awake, fills SliderL and SliderR from the children of the objects named SliderL and SliderR.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The custom action panel's finger sliders, left and right hand.
    /// </summary>
    public class CustomActionsPanel : MonoBehaviour
    {
        public Slider[] SliderL;
        public Slider[] SliderR;

        void Awake()
        {
            SliderL = Sliders(transform.Find("SliderL"));
            SliderR = Sliders(transform.Find("SliderR"));
        }

        Slider[] Sliders(Transform parent)
        {
            // The array length equals the child count, and index i holds the Slider of the i-th
            // child in hierarchy order. A child with no Slider leaves null at its index.
            Slider[] sliders = new Slider[parent.childCount];
            for (int i = 0; i < sliders.Length; i++)
            {
                sliders[i] = parent.GetChild(i).GetComponent<Slider>();
            }
            return sliders;
        }
    }
}
