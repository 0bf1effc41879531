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
    public class AllItemControl
    {
        public AllItemControl() { }
        public EnumController.OperatingType nowOperatingType;
        public GameObject SelectItemGo;
        public void EnabledOutline(bool enabled) { throw new System.NotImplementedException(); }
        public void Update() { throw new System.NotImplementedException(); }
    }
}
