using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// Reads the input that other scripts share, once a frame.
    /// </summary>
    public class InputControl
    {
        /// <summary>
        /// This frame's mouse wheel movement.
        /// </summary>
        public float MouseScrollWheel;

        public void Update()
        {
            MouseScrollWheel = Input.GetAxis("Mouse ScrollWheel");
        }
    }
}
