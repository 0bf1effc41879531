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

public static class PublicAttribute
{
    public static EnumController.Dimension mDimension;
    public static EnumController.OperatingType mOperatingType;
    public static EnumController.PasteType m_PasteType;
    public static EnumController.UseType useType;
    public static GameObject btnObject;
    public static bool IsDredgeVip;
    public static bool IsMouseDragEnd;
    public static bool IsQuitWhenException;
    public static bool isABVersions;
    public static bool isConserve;
    public static bool isDownload;
    public static bool isFocusDepth;
    public static bool isFunctionLimit;
    public static bool isObjDownload;
    public static bool isOpenBrushTriggle;
    public static bool isOpenErasureTriggle;
    public static bool isTime;
    public static float price;
    public static float uiCameraFieldofViewValueFirstValue;
    public static int holdTime;
    public static string ip;
    public static string logPath;
    public static string userVersion;
}
