using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// A panel that ViewManager shows and hides by its UIPanelType.
    /// </summary>
    public class BasePanel : MonoBehaviour
    {
    }
}
