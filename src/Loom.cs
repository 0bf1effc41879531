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

public class Loom : UnityEngine.MonoBehaviour
{
    public static void QueueOnMainThread(Action action) { throw new System.NotImplementedException(); }
}
