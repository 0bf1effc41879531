/*
 * On Awake, finds the ImgMarquee image under this object and the TxtMarquee text under that image,
 * and exposes both.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class BottomToolBar : MonoBehaviour
    {
        public Image ImgMarquee;
        public Text TxtMarquee;

        void Awake()
        {
            ImgMarquee = transform.Find("ImgMarquee").GetComponent<Image>();
            TxtMarquee = ImgMarquee.transform.Find("TxtMarquee").GetComponent<Text>();
        }
    }
}
