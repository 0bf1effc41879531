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
    public class BaseItem : UnityEngine.MonoBehaviour
    {
        public bool CanDrag { get; set; }
        public bool IsLock { get; set; }
        public void ShowOrHideOutline(bool isShow) { throw new System.NotImplementedException(); }
    }
}
