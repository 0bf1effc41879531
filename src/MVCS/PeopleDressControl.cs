using UnityEngine;

namespace MVCS
{
    public class PeopleDressControl
    {
        /// <summary>
        /// The character shown in the dressing view.
        /// </summary>
        public GameObject player;
    }
}
