/*
 * On Awake, finds the BtnProjectCreateEnter button under this object and exposes it so other code
 * can hook it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class NewPanel : MonoBehaviour
    {
        public Button BtnProjectCreateEnter;

        void Awake()
        {
            BtnProjectCreateEnter = transform.Find("BtnProjectCreateEnter").GetComponent<Button>();
        }
    }
}
