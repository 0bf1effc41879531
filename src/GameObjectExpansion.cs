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

public static class GameObjectExpansion
{
    public static void Hide(this GameObject go) { throw new System.NotImplementedException(); }
    public static void Show(this GameObject go) { throw new System.NotImplementedException(); }
}
