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

public static class TimeStamp
{
    public static DateTime GetTime(string timeStamp) { throw new System.NotImplementedException(); }
    public static string GetTimeStame() { throw new System.NotImplementedException(); }
}
