using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// Holds the scene light.
    /// </summary>
    public class LightManager : MonoBehaviour
    {
        /// <summary>
        /// The scene light below this object.
        /// </summary>
        public Light currentLight;

        private void Awake()
        {
            currentLight = GetComponentInChildren<Light>();
        }
    }
}
