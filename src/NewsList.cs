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

public class NewsList
{
    public NewsList() { }
    public int id;
    public int isRead;
    public string content;
    public string createTime;
    public string title;
    public string type;
}
