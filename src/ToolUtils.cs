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

public static class ToolUtils
{
    public static Sprite CreateSprite(Texture2D texture) { throw new System.NotImplementedException(); }
    public static Vector3 Str2Vec(string str) { throw new System.NotImplementedException(); }
    public static void SetCursorStatus(bool isShow) { throw new System.NotImplementedException(); }
}
