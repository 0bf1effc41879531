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
    public class UserInfoPanel : MVCS.BasePanel
    {
        public void ClosePayPanel() { throw new System.NotImplementedException(); }
        public void UpdateUserData() { throw new System.NotImplementedException(); }
    }
}
