using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using MVCS;
using Manager;
using Tools;
using Object = UnityEngine.Object;

namespace Manager
{
    public class GameManager : MonoSingleton<Manager.GameManager>
    {
        public GameObject Toorbarselect;
        public GameObject m_NowSelectItem;
        public List<GameObject> CtrlSelectItems;
        public OperatingType mOperatingType;
        public PageType mPageType;
        public bool IsQuit;
        public bool isShowIcon;
        public void SetSelectItem(GameObject go) { throw new System.NotImplementedException(); }
    }
}
