using Manager;
using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// Follows the selected item.
    /// </summary>
    public class AllItemControl
    {
        public EnumController.OperatingType nowOperatingType = EnumController.OperatingType.Item;
        /// <summary>
        /// The selected item (GameManager's), updated every frame.
        /// </summary>
        public GameObject SelectItemGo;

        public void Update()
        {
            SelectItemGo = GameManager.Instance.m_NowSelectItem;
        }

        /// <summary>
        /// Turns the selected item's outline on or off.
        /// </summary>
        public void EnabledOutline(bool enabled)
        {
            BaseItem item = SelectItemGo ? SelectItemGo.GetComponent<BaseItem>() : null;
            if (item)
            {
                item.ShowOrHideOutline(enabled);
            }
        }
    }
}
