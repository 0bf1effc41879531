using System.Collections.Generic;
using UnityEngine;

namespace Manager
{
    /// <summary>
    /// The selection state of the scene: the items selected together, the one selected now, the
    /// toolbar's selected button, and which page and operation are current.
    /// </summary>
    public class GameManager : MonoSingleton<Manager.GameManager>
    {
        public GameObject Toorbarselect;
        public GameObject m_NowSelectItem;
        public List<GameObject> CtrlSelectItems = new List<GameObject>();
        public OperatingType mOperatingType;
        public PageType mPageType;
        public bool IsQuit;
        public bool isShowIcon;

        public void SetSelectItem(GameObject go)
        {
            m_NowSelectItem = go;
        }
    }
}
