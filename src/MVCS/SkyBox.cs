/*
 * On Awake, finds the FillLight child's Light component and keeps it in FillLight.
 */
using UnityEngine;

namespace MVCS
{
    public class SkyBox : MonoBehaviour
    {
        public Light FillLight;

        void Awake()
        {
            FillLight = transform.Find("FillLight").GetComponent<Light>();
        }
    }
}
