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

namespace MVCS
{
    public class ReadyCommon
    {
        public ReadyCommon() { }
        public void BtnNew(GameObject newProjectPanel, List<GameObject> panelList) { throw new System.NotImplementedException(); }
        public void Conserve(Action callback) { throw new System.NotImplementedException(); }
    }
}
