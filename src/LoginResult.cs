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

public class LoginResult
{
    public LoginResult(LoginResult.Data data, string msg, int status, bool success) { }
    public class Data
    {
        public Data(string nickName, string headUrl, long id) { }
    }
}
