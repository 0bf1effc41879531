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

public static class StringUtils
{
    public static CheckResult CheckAccount(string account) { throw new System.NotImplementedException(); }
    public static CheckResult CheckPassword(string password) { throw new System.NotImplementedException(); }
    public static bool CheckContains(JsonData json, string key) { throw new System.NotImplementedException(); }
    public static string AESDncrypt(string str) { throw new System.NotImplementedException(); }
    public static string AESEncrypt(string str) { throw new System.NotImplementedException(); }
    public static string EncryptionByMD5(byte[] buffer) { throw new System.NotImplementedException(); }
    public static string EncryptionByMD5(string str) { throw new System.NotImplementedException(); }
}
