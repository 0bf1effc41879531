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

public class CameraControl : UnityEngine.MonoBehaviour
{
    public BasicBuilding Basic;
    public GameObject MObject;
    public GameObject wall;
    public void WallEnabled() { throw new System.NotImplementedException(); }
}
