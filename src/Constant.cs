/*
 * Holds static state shared across the program: the logged-in user's data and the open project id,
 * plus the cache and archive folder paths built under persistentDataPath. Every folder path ends
 * in a slash, so callers append a file name directly.
 */
using UnityEngine;

/// <summary>
/// 全局常量与登录后的用户数据
/// </summary>
public static class Constant
{
    public static string NETWORK_TOKEN;
    public static UserBean USER_BEAN;
    public static string Coupons;
    public static string USER_NAME;
    public static long USER_ID;
    /// <summary>
    /// 当前打开的项目，-1 表示没有
    /// </summary>
    public static long CURRENT_PROJECTID = -1;

    // The folders are read from persistentDataPath each time, since the host may change it.
    private static string CATCHPATH
    {
        get { return Application.persistentDataPath + "/CatchFile/"; }
    }

    public static string CATCHPATH_CAPTURE
    {
        get { return CATCHPATH + "Capture/"; }
    }

    public static string CATCHPATH_CAPTUREALL
    {
        get { return CATCHPATH + "CaptureAll/"; }
    }

    public static string CATCHPATH_BACKGROUND
    {
        get { return CATCHPATH + "Background/"; }
    }

    public static string CATCHPATH_DECOMPRESSION
    {
        get { return CATCHPATH + "Decompression/"; }
    }

    public static string CATCHPATH_VERSIONS
    {
        get { return CATCHPATH + "Versions/"; }
    }

    /// <summary>
    /// 版本密钥文件，更新包里的 SecretKey.ds 解压后移到这里
    /// </summary>
    public static string CATCHPATH_SECRETKEY
    {
        // With persistentDataPath P this gives P/CatchFile/Versions/Key.ds, a file rather than a
        // folder.
        get { return CATCHPATH_VERSIONS + "Key.ds"; }
    }

    public static string PROJECT_ARCHIVE
    {
        // Kept outside CatchFile; ReadyCommon.Conserve writes <project id>.json here and
        // StoryBoardCommon writes <project id>_storyboard.json.
        get { return Application.persistentDataPath + "/ProjectArchive/"; }
    }
}
