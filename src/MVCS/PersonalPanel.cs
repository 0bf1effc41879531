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
    public class PersonalPanel : UnityEngine.MonoBehaviour
    {
        public string GetTxtVipExpire() { throw new System.NotImplementedException(); }
        public void GetUpgradeVip() { throw new System.NotImplementedException(); }
        public void SetBtnOncePay(bool value) { throw new System.NotImplementedException(); }
        public void SetImageAIBalance(UserBean.UserData userData) { throw new System.NotImplementedException(); }
        public void SetVip(UserBean.UserData userData) { throw new System.NotImplementedException(); }
    }
}
