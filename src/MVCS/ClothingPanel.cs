/*
 * On Awake, looks up the child camera named uiCamera and keeps it in uiCamera.
 */
using UnityEngine;

namespace MVCS
{
    public class ClothingPanel : MonoBehaviour
    {
        public Camera uiCamera;

        void Awake()
        {
            uiCamera = transform.Find("uiCamera").GetComponent<Camera>();
        }
    }
}
