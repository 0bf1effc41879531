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

public class VersionMgr : MonoSingleton<VersionMgr>
{
    public int getVersionCode() { throw new System.NotImplementedException(); }
    public string getOS() { throw new System.NotImplementedException(); }
    public string getPkgName() { throw new System.NotImplementedException(); }
    public string getVersionName() { throw new System.NotImplementedException(); }
}
