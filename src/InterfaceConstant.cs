/*
 * Every public method returns BaseUrl plus its own name, because CallerMemberName supplies the
 * calling method's name to Url. The URL path is therefore tied to the method name exactly as it is
 * spelled, odd spellings included, and renaming a method changes the endpoint it points at.
 * BaseUrl caches the text of server.txt together with the path it was read from.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// 服务器接口地址：StreamingAssets/server.txt 里的地址加上方法名
/// </summary>
public static class InterfaceConstant
{
    /// <summary>
    /// This is the path baseUrl was read from. It is null until the first read.
    /// </summary>
    private static string serverFile;
    private static string baseUrl;

    /// <summary>
    /// 服务器地址，以 "/" 结尾；streamingAssetsPath 变了就重读
    /// </summary>
    private static string BaseUrl
    {
        get
        {
            string file = Application.streamingAssetsPath + "/server.txt";
            // The first call always reads the file, because serverFile starts null. Later calls
            // reuse baseUrl, so edits to server.txt made after that first read are not seen unless
            // streamingAssetsPath changes.
            if (file != serverFile)
            {
                // Whitespace and all trailing slashes are removed and exactly one slash is added
                // back. For example, " abc// " becomes "abc/", and "abc" also becomes "abc/".
                baseUrl = File.ReadAllText(file).Trim().TrimEnd('/') + "/";
                // serverFile is set only after the read succeeds. If server.txt is missing,
                // ReadAllText throws and the next call tries the file again.
                serverFile = file;
            }
            return baseUrl;
        }
    }

    /// <summary>
    /// With no argument, name is the caller's member name, so CheckToken() yields BaseUrl +
    /// "CheckToken". Passing a name explicitly replaces it.
    /// </summary>
    private static string Url([CallerMemberName] string name = null)
    {
        return BaseUrl + name;
    }

    /// <summary>
    /// Each endpoint calls Url() with no argument, which keeps its URL equal to its own name.
    /// </summary>
    public static string CheckToken()
    {
        return Url();
    }

    public static string DataStoreAdd()
    {
        return Url();
    }

    public static string DataStoreDelete()
    {
        return Url();
    }

    public static string DataStoreList()
    {
        return Url();
    }

    public static string DataStoreUpdate()
    {
        return Url();
    }

    public static string GetApilist()
    {
        return Url();
    }

    public static string GetAssetCategory()
    {
        return Url();
    }

    public static string GetAssets()
    {
        return Url();
    }

    public static string GetCoupon()
    {
        return Url();
    }

    public static string GetEditUserInfo()
    {
        return Url();
    }

    public static string GetEndTheendtxport()
    {
        return Url();
    }

    public static string GetFeedback()
    {
        return Url();
    }

    public static string GetGoodsList()
    {
        return Url();
    }

    public static string GetIP()
    {
        return Url();
    }

    public static string GetLog()
    {
        return Url();
    }

    public static string GetMsgCode()
    {
        return Url();
    }

    public static string GetMsgList()
    {
        return Url();
    }

    public static string GetMsgRead()
    {
        return Url();
    }

    public static string GetOrderAdd()
    {
        return Url();
    }

    public static string GetOrderIsPayOk()
    {
        return Url();
    }

    public static string GetOrderPay()
    {
        return Url();
    }

    public static string GetRegister()
    {
        return Url();
    }

    public static string GetResetPwd()
    {
        return Url();
    }

    public static string GetSelfRefresh()
    {
        return Url();
    }

    public static string GetSendBug()
    {
        return Url();
    }

    public static string GetSingleResource()
    {
        return Url();
    }

    public static string GetStartExportfunction()
    {
        return Url();
    }

    public static string GetStatistics()
    {
        return Url();
    }

    public static string GetToken()
    {
        return Url();
    }

    public static string GetUesrBehavior()
    {
        return Url();
    }

    public static string GetUrlFAQ()
    {
        return Url();
    }

    public static string GetUrlTutarials()
    {
        return Url();
    }

    public static string GetUserInfo()
    {
        return Url();
    }

    public static string GetVipCharge()
    {
        return Url();
    }

    public static string GetWechatCode()
    {
        return Url();
    }

    public static string GetWechatLogin()
    {
        return Url();
    }

    public static string ImageFilter()
    {
        return Url();
    }

    public static string VipCheck()
    {
        return Url();
    }

    public static string VipSet()
    {
        return Url();
    }
}
