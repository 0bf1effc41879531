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
    public class HintCanvas : UnityEngine.MonoBehaviour
    {
        public void ErrorTextShow(string text, float time = 1) { throw new System.NotImplementedException(); }
        public void HintWindo(bool isShow, Action confirm, Action cancel = null, Action close = null, string content = null) { throw new System.NotImplementedException(); }
        public void NoticePanel() { throw new System.NotImplementedException(); }
        public void ToastPanelAction(string msg, float time) { throw new System.NotImplementedException(); }
    }
}
