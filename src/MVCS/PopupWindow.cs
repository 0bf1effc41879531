/*
 * On Awake, stores the child Transform named TransCtrl, which is null if no such child exists.
 */
using UnityEngine;

namespace MVCS
{
    public class PopupWindow : MonoBehaviour
    {
        public Transform TransCtrl;

        void Awake()
        {
            TransCtrl = transform.Find("TransCtrl");
        }
    }
}
