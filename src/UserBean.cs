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

public class UserBean
{
    public UserBean(string json) { }
    public UserBean.UserData userData;
    public int Status;
    public class UserData
    {
        public long Id;
        public string Img;
        public string NickName;
        public string VipExpireDate;
    }
}
