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

public static class Constant
{
    public static UserBean USER_BEAN;
    public static long CURRENT_PROJECTID;
    public static long USER_ID;
    public static string CATCHPATH_BACKGROUND;
    public static string CATCHPATH_CAPTURE;
    public static string CATCHPATH_CAPTUREALL;
    public static string CATCHPATH_DECOMPRESSION;
    public static string CATCHPATH_SECRETKEY;
    public static string CATCHPATH_VERSIONS;
    public static string Coupons;
    public static string NETWORK_TOKEN;
    public static string PROJECT_ARCHIVE;
    public static string USER_NAME;
}
