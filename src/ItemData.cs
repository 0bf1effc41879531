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

public class ItemData : UnityEngine.MonoBehaviour
{
    public bool IsAB { get; set; }
    public string AbPath { get; set; }
    public string UrlPaht { get; set; }
    public void recordData() { throw new System.NotImplementedException(); }
}
