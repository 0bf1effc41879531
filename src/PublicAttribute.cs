/*
 * Static fields that any code can read or set, shared as global state for the whole run. Fields
 * with no initializer start at their defaults, so mDimension starts at THREE, m_PasteType at None,
 * useType at OnlineVersion, every other bool at false and the numbers at 0. isConserve and isTime
 * start true, and the view value starts at 60.
 */
using UnityEngine;

/// <summary>
/// 全局状态
/// </summary>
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
    /// <summary>
    /// 打开项目时退出要询问是否保存场景
    /// </summary>
    public static bool isConserve = true;
    public static bool isDownload;
    public static bool isFocusDepth;
    public static bool isFunctionLimit;
    public static bool isObjDownload;
    public static bool isOpenBrushTriggle;
    public static bool isOpenErasureTriggle;
    /// <summary>
    /// 保存提醒可以开始计时
    /// </summary>
    public static bool isTime = true;
    public static float price;
    public static float uiCameraFieldofViewValueFirstValue = 60;
    /// <summary>
    /// 已操作的分钟数
    /// </summary>
    public static int holdTime;
    public static string ip;
    public static string userVersion = string.Empty;

    /// <summary>
    /// 日志文件
    /// </summary>
    public static string logPath
    {
        // The path is rebuilt from persistentDataPath on every read, so a persistentDataPath of P
        // gives P + "/Log.txt".
        get { return Application.persistentDataPath + "/Log.txt"; }
    }
}
