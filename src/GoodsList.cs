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

public class GoodsList
{
    public GoodsList() { }
    public int categoryId;
    public int id;
    public string description;
    public string imgPath;
    public string name;
    public string original;
    public string price;
}
