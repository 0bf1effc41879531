/*
 * Builds and parses the JSON exchanged with the server using LitJson. Request helpers fill small
 * JsonData objects and serialize them. Parse helpers read "status" and other fields by key and
 * wrap list entries in bean classes. Some responses carry an encoded "data" string plus a "seqId",
 * which ToolsCommon.DecodeData turns into inner JSON before parsing. Values that are not numeric
 * make the Parse calls throw, and nothing here catches that.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 封装了常用的JSON解析操作
/// </summary>
public class JsonUtils
{
    #region API

    /// <summary>
    /// 根据场景列表生成JSON字串
    /// </summary>
    /// <param name="sceneList"></param>
    /// <returns></returns>
    public static string GetSceneJson(List<SceneBean> sceneList)
    {
        // status is always 1 here. An empty list replaces "data" with an empty string instead of
        // an array, which ParseSceneJson accepts because it returns before reading "data" when
        // "size" is 0.
        JsonData jsonDate = new JsonData();
        jsonDate["status"] = 1;
        jsonDate["size"] = sceneList.Count;
        // The new JsonData becomes an array on its first Add.
        jsonDate["data"] = new JsonData();

        foreach (SceneBean item in sceneList)
        {
            JsonData js1 = new JsonData();
            js1["sceneName"] = item.sceneName;
            js1["sceneId"] = item.sceneId;
            jsonDate["data"].Add(js1);
        }

        if (sceneList.Count == 0)
        {
            jsonDate["data"] = string.Empty;
        }
        return jsonDate.ToJson();
    }

    /// <summary>
    /// 解析返回是场景信息
    /// </summary>
    public static List<SceneBean> ParseSceneJson(string jsonStr)
    {
        List<SceneBean> list = new List<SceneBean>();
        if (string.IsNullOrEmpty(jsonStr)) return list;
        // Only "size" decides whether "data" is read; a size of 0 returns the empty list.
        JsonData jdObj = LitJson.JsonMapper.ToObject(jsonStr);

        int code = int.Parse(jdObj["status"].ToString());
        int size = int.Parse(jdObj["size"].ToString());
        if (size == 0) return list;
        foreach (JsonData item in jdObj["data"])
        {
            list.Add(new SceneBean(item));
        }
        return list;
    }

    /// <summary>
    /// 获取了登录JSON字串
    /// </summary>
    /// <param name="account"></param>
    /// <param name="pwd"></param>
    /// <returns></returns>
    public static string GetLoginJson(string account, string pwd)
    {
        JsonData jsonDate = new JsonData();
        jsonDate["phone"] = account;
        jsonDate["pwd"] = pwd;
        return jsonDate.ToJson();
    }

    /// <summary>
    /// 解析登录返回结果
    /// </summary>
    /// <param name="resultStr"></param>
    /// <returns></returns>
    public static LoginResult ParseLoginResult(string resultStr)
    {
        LoginResult result;

        // A status other than 200 gives a result with null data. On 200, "data" must hold
        // nickName, headUrl and a numeric id.
        JsonData jsonDate = LitJson.JsonMapper.ToObject(resultStr);
        string msg = jsonDate["msg"].ToString();

        int status = int.Parse(jsonDate["status"].ToString());
        // bool.Parse accepts "True" and "False" in any letter case, which covers how LitJson
        // prints a boolean.
        bool success = bool.Parse(jsonDate["success"].ToString());

        if (status != 200)
        {
            result = new LoginResult(null, msg, status, success);
        }
        else
        {
            JsonData jd = jsonDate["data"];
            string nickName = jd["nickName"].ToString();
            string headUrl = jd["headUrl"].ToString();
            long id = long.Parse(jd["id"].ToString());
            LoginResult.Data mdata = new LoginResult.Data(nickName, headUrl, id);
            result = new LoginResult(mdata, msg, status, success);
        }
        return result;
    }

    //解析授权码：将授权码在streamingAssets里面的key解码，得到授权码和终端类型
    public static string GetToken(string jsonStr)
    {
        // The outer object holds "seqId" and an encoded "data". seqId is parsed as a long, then
        // passed as text to DecodeData with false. The decoded inner JSON must have status 1 for
        // its "token" to be returned; otherwise the result is an empty string.
        JsonData jsonDate = LitJson.JsonMapper.ToObject(jsonStr);
        long seqId = long.Parse(jsonDate["seqId"].ToString());
        string DecodeStr = ToolsCommon.DecodeData(jsonDate["data"].ToString(), seqId.ToString(), false);
        JsonData jd = LitJson.JsonMapper.ToObject(DecodeStr);
        int status = int.Parse(jd["status"].ToString());
        if (status != 1)
        {
            return string.Empty;
        }
        string id = jd["id"].ToString();
        return jd["token"].ToString();
    }
    //解析资源分类
    public static List<AssCategoryBean> GetAssetCategoryList(string jsonStr)
    {
        List<AssCategoryBean> list = new List<AssCategoryBean>();
        JsonData jsonDate = LitJson.JsonMapper.ToObject(jsonStr);
        // A status other than 1 gives null rather than an empty list, so callers must check for
        // null. The entries come from data.list.
        int status = int.Parse(jsonDate["status"].ToString());
        if (status != 1)
        {
            return null;
        }
        JsonData temp = jsonDate["data"];
        int page = int.Parse(temp["page"].ToString());
        int size = int.Parse(temp["size"].ToString());
        JsonData listJD = temp["list"];
        foreach (JsonData jd in listJD)
        {
            list.Add(new AssCategoryBean(jd));
        }
        return list;
    }

    /// <summary>
    /// 解析返回的资源列表
    /// </summary>
    /// <param name="jsonStr"></param>
    /// <returns></returns>
    public static List<AssetBean> GetAssetBeanList(string jsonStr)
    {
        // A failing token check is only logged, and parsing goes on anyway.
        try
        {
            //检查token
            MVCS.Singleton<MVCS.ControllerManager>.Instance.controllerCommon.CheckToken();
        }
        catch (System.Exception e)
        {
            Debug.Log("Error 对象为null：" + e);
        }

        List<AssetBean> list = new List<AssetBean>();
        JsonData jsonDate = LitJson.JsonMapper.ToObject(jsonStr);

        //加密解密：对返回的信息用授权码进行解密操作
        string DecodeStr = ToolsCommon.DecodeData(jsonDate["data"].ToString(), jsonDate["seqId"].ToString(), true);
        Debug.Log("请求网络资源：：" + DecodeStr);
        if (!string.IsNullOrEmpty(DecodeStr))
        {
            JsonData jd = LitJson.JsonMapper.ToObject(DecodeStr);
            int status = int.Parse(jd["status"].ToString());
            if (status != 1)
            {
                return null;
            }
            int page = int.Parse(jd["page"].ToString());
            int size = int.Parse(jd["size"].ToString());
            JsonData listJD = jd["list"];
            foreach (JsonData j in listJD)
            {
                list.Add(new AssetBean(j));
            }
            return list;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 消息获取
    /// </summary>
    /// <returns></returns>
    public static string GetMsgParameter(int type = -1)
    {
        // page is always 1; type defaults to -1 when not given.
        JsonData jsonDate = new JsonData();
        jsonDate["page"] = 1;
        jsonDate["type"] = type;
        return jsonDate.ToJson();

    }

    /// <summary>
    /// 将JsonData转成int类型
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static int GetInt(JsonData jsonData)
    {
        // Goes through the string form, so a JSON string such as "12" parses the same as the
        // number 12.
        return int.Parse(jsonData.ToString());
    }

    /// <summary>
    /// 将JsonData转成long类型
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static long GetLong(JsonData jsonData)
    {
        return long.Parse(jsonData.ToString());
    }
    #endregion
}
