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

public class OpenFileName
{
    public OpenFileName() { }
    public int flags;
    public int maxFile;
    public int maxFileTitle;
    public int structSize;
    public string file;
    public string fileTitle;
    public string filter;
    public string initialDir;
    public string title;
}
