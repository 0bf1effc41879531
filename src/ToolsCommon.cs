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

public static class ToolsCommon
{
    public static float GetJsonFloat(JsonData json, string key) { throw new System.NotImplementedException(); }
    public static int GetJsonInt(JsonData json, string key) { throw new System.NotImplementedException(); }
    public static string DecodeData(string data, string seqId, bool useToken) { throw new System.NotImplementedException(); }
    public static string GetJsonString(JsonData json, string key) { throw new System.NotImplementedException(); }
    public static void DelayedTime(MonoBehaviour mono, float time, Action action) { throw new System.NotImplementedException(); }
    public static void DelayedTime(float time, Action action) { throw new System.NotImplementedException(); }
    public static void Log<T>(T msg) { throw new System.NotImplementedException(); }
}
