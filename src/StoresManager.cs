/*
 * Sends every request this client makes to its backend as a WWWForm with a shared envelope: seqId
 * (a timestamp), protover, sessionId, termId, termClass and cliver. Its data field is
 * AES-encrypted with a key built by hashing that timestamp, the session token in
 * Constant.NETWORK_TOKEN and the class constants through MD5 twice. Endpoint methods build a JSON
 * string, wrap it with BuildHeadNoToken before a session exists, or with BuildHead or
 * BuildFormCommon once one does, then pass the form to Post. Post starts the PostWWW coroutine,
 * which returns the response text, or null on error. Login stores its content in userData for
 * later token calls. The data-store methods add common fields through BuildJsonCommon and decrypt
 * replies in PostDataCommon.
 */
using MVCS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Tools;
using UnityEngine;

/// <summary>
/// Requests run as coroutines on this component, so the GameObject must stay active for callbacks
/// to arrive.
/// </summary>
public class StoresManager : MonoBehaviour
{
    /// <summary>
    /// CON_KEY and KEY_SUFFIX go into every request key, and the server rebuilds that key from the
    /// same inputs. Changing either value makes all encrypted payloads unreadable to the server.
    /// </summary>
    private const string CON_KEY = "CON_KEY_PLACEHOLDER";
    private const string KEY_SUFFIX = "KEY_SUFFIX_PLACEHOLDER";
    /// <summary>
    /// Used only by OpenWebsite. Its key has no timestamp or token in it, so it is the same on
    /// every call.
    /// </summary>
    private const string CON_WEBSITE_KEY = "CON_WEBSITE_KEY_PLACEHOLDER";

    /// <summary>
    /// Set in Awake. Login and the panel helpers dereference it, so they must not run before Awake.
    /// </summary>
    [HideInInspector]
    public ControllerManager controller;

    private bool isConnectNet = true;

    private void Awake()
    {
        // Needs a sibling object named exactly "Controller" under this object's parent. If there
        // is none, Find returns null and GetComponent throws here.
        controller = transform.parent.Find("Controller").GetComponent<ControllerManager>();
        GetNetworking(() =>
        {
            StartCoroutine(GetIP());
        });
    }

    private void Start()
    {
    }

    private void GetNetworking(Action action)
    {
    }

    IEnumerator GetIP()
    {
        WWW www = new WWW(InterfaceConstant.GetIP());
        yield return www;
        PublicAttribute.ip = www.text;
    }

    /// <summary>
    /// 登陆 9
    /// </summary>
    /// <param name="content"></param>
    /// <param name="tokenCallback">token请求回调</param>
    /// <param name="userInfoCallback">用户信息请求回调</param>
    public void Login(string content, Action<string> tokenCallback, Action<string> userInfoCallback)
    {
        // Kept in userData because GetLog and GetToken both encrypt this same login content. Each
        // Login call replaces it.
        userData = content;
        // Posted with BuildHeadNoToken because no session exists yet, so the key is built without
        // a token.
        GetLog((data) =>
        {
            if (tokenCallback != null)
            {
                // tokenCallback runs before the token check below. A token that this callback
                // stores in Constant.NETWORK_TOKEN therefore enables the follow-up calls in the
                // same pass. On a network error, data is null.
                tokenCallback(data);
            }

            // The follow-ups use BuildHead, which returns null without a token, so they are
            // skipped as a group rather than each failing silently in Post.
            if (!string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
            {
                GetUserInfo(userInfoCallback);
                GetMsgList(JsonUtils.GetMsgParameter(-1), (responseStr) =>
                {
                    MessageListBean messageListBean = new MessageListBean(responseStr);
                });
                // VerifyToken on the controller runs right after the two requests are started, not
                // after their responses.
                controller.controllerCommon.VerifyToken();
            }
        });
    }

    /// <summary>
    /// Static, so it works without an instance. RemberPassword is stored as 1 or 0 because
    /// PlayerPrefs has no bool type.
    /// </summary>
    public static void SaveLoginData(bool isRemberPassword, string account, string password)
    {
        int remberPassword = isRemberPassword ? 1 : 0;
        // The account name is stored as plain text under "Account".
        PlayerPrefs.SetString("Account", account);
        // Kept protected for this user of this machine (DPAPI); LoginCanvas reads it back.
        PlayerPrefs.SetString("Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser)));
        PlayerPrefs.SetInt("RemberPassword", remberPassword);
    }

    /// <summary>
    /// 间断性获取Token
    /// </summary>
    public void IntervalGetToken()
    {
        // Schedules one token request after a delay of 4, in whatever unit ToolsCommon.DelayedTime
        // uses. Nothing in this method repeats it.
        ToolsCommon.DelayedTime(this, 4, () =>
        {
            GetToken((responseStr) =>
            {
                // On a network error, responseStr is null and goes straight to JsonUtils.GetToken.
                string token = JsonUtils.GetToken(responseStr);
                // Logs only whether a token came back, masking its value.
                Debug.Log("Token::" + (string.IsNullOrEmpty(token) ? string.Empty : "***"));
                // An empty result keeps the current token instead of clearing it.
                if (!string.IsNullOrEmpty(token))
                {
                    Constant.NETWORK_TOKEN = token;
                    Debug.Log("刷新token  111");
                }
            });
        });
    }

    /// <summary>
    /// 登陆 1,2 合并
    /// </summary>
    /// <param name="callback"></param>
    private void GetLog(Action<string> callback)
    {
        Debug.Log("请求token");
        // Encrypts userData, so it depends on Login having set it first. Before that, userData is
        // null.
        PostRequestByUniRx(InterfaceConstant.GetLog(), BuildHeadNoToken(userData), callback);
    }

    /// <summary>
    /// 获取用户token
    /// </summary>
    /// <param name="callback"></param>
    private void GetToken(Action<string> callback)
    {
        Debug.Log("获取token");
        // Same envelope and content as GetLog, sent to the token endpoint, so it also depends on
        // userData from Login.
        PostRequestByUniRx(InterfaceConstant.GetToken(), BuildHeadNoToken(userData), callback);
    }

    /// <summary>
    /// 登陆 3
    /// </summary>
    /// <param name="callback"></param>
    public void GetUserInfo(Action<string> callback)
    {
        // Sends an empty JSON object. Without a token, BuildHead returns null, Post only logs, and
        // callback never runs.
        PostRequestByUniRx(InterfaceConstant.GetUserInfo(), BuildHead("{}"), (responeStr) =>
        {
            if (callback != null)
            {
                callback(responeStr);
            }
        });
    }

    /// <summary>
    /// 构建统一请求头
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private WWWForm BuildHead(string data)
    {
        // Returning null here makes Post log and skip the request. Every token-bound endpoint
        // therefore does nothing, and calls no callback, until a token exists.
        if (string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            return null;
        }

        try
        {
            string tireStampValues = TimeStamp.GetTimeStame();
            // key = MD5(MD5(timestamp + token + CON_KEY) + KEY_SUFFIX). The same timestamp is sent
            // as seqId so the server can rebuild the key, so both must come from this one
            // tireStampValues.
            string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(tireStampValues + Constant.NETWORK_TOKEN + CON_KEY) + KEY_SUFFIX);
            string data2 = AesBase.AesEncryptor_Base64(data, key);
            WWWForm form = new WWWForm();
            form.AddField("seqId", tireStampValues);
            // protover 12, termClass 1 and cliver 212 are repeated in BuildHeadNoToken,
            // EditUserInfo, FeedbackAdd and BuildFormCommon. Any change must be made in all five
            // places.
            form.AddField("protover", 12);
            form.AddField("sessionId", Constant.NETWORK_TOKEN);
            form.AddField("termId", PublicAttribute.userVersion);
            form.AddField("termClass", 1);
            form.AddField("cliver", 212);
            form.AddField("data", data2);
            Debug.Log("打印 NETWORK_TOKEN");
            return form;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    /// <summary>
    /// Pre-session version of BuildHead: the key hash leaves out the token and sessionId is empty.
    /// There is no try/catch, so exceptions from hashing or encryption reach the caller.
    /// </summary>
    public WWWForm BuildHeadNoToken(string data)
    {
        string tireStampValues = TimeStamp.GetTimeStame();
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(tireStampValues + CON_KEY) + KEY_SUFFIX);
        string data2 = AesBase.AesEncryptor_Base64(data, key);
        WWWForm form = new WWWForm();
        form.AddField("seqId", tireStampValues);
        form.AddField("protover", 12);
        form.AddField("sessionId", string.Empty);
        form.AddField("termId", PublicAttribute.userVersion);
        form.AddField("termClass", 1);
        form.AddField("cliver", 212);
        // Makes sure AddField gets an empty string rather than null when encryption produces
        // nothing.
        if (string.IsNullOrEmpty(data2))
        {
            data2 = string.Empty;
        }
        form.AddField("data", data2);
        return form;
    }

    /// <summary>
    /// 登陆 发送验证码
    /// </summary>
    public void GetMsgCode(string content, Action<string> callback)
    {
        Debug.Log("获取验证码");
        // Verification code, register and password reset are used before login, so all three post
        // with BuildHeadNoToken.
        PostRequestByUniRx(InterfaceConstant.GetMsgCode(), BuildHeadNoToken(content), callback);
    }

    /// <summary>
    /// 登陆 注册
    /// </summary>
    public void Register(string content, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetRegister(), BuildHeadNoToken(content), callback);
    }

    /// <summary>
    /// 登陆 修改密码
    /// </summary>
    public void ResetPwd(string content, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetResetPwd(), BuildHeadNoToken(content), callback);
    }

    /// <summary>
    /// 资源库类型
    /// </summary>
    public void RequestResourceType(Action<List<AssCategoryBean>> callback)
    {
        // Always asks for page 1 only.
        PostRequestByUniRx(InterfaceConstant.GetAssetCategory(), BuildHead("{\"page\":1}"), (res) =>
        {
            Debug.Log(res);
            if (callback != null)
            {
                // On a network error, res is null and is passed to JsonUtils.GetAssetCategoryList
                // unchanged.
                callback(JsonUtils.GetAssetCategoryList(res));
            }
        });
    }

    /// <summary>
    /// 自刷新资产
    /// </summary>
    /// <param name="paramter"></param>
    /// <param name="action"></param>
    public void SelfRefresh(string paramter, Action<string> action)
    {
        Debug.Log("SelfRefresh:" + paramter);
        PostRequestByUniRx(InterfaceConstant.GetSelfRefresh(), BuildHead(paramter), action);
    }

    /// <summary>
    /// 数据统计( 1 每日日活统计  2 接口请求次数统计)
    /// </summary>
    /// <param name="paramter"></param>
    /// <param name="action"></param>
    public void Statistics(string paramter, Action<string> action)
    {
        // 1每日日活统计 2接口请求次数统计
        PostRequestByUniRx(InterfaceConstant.GetStatistics(), BuildHead(paramter), action);
    }

    /// <summary>
    /// 行为统计上传
    /// </summary>
    public void UesrBehavior(string paramter)
    {
        // Fire-and-forget: the response is only logged. SendBug and MsgRead follow the same
        // pattern.
        PostRequestByUniRx(InterfaceConstant.GetUesrBehavior(), BuildHead(paramter), (responseStr) =>
        {
            Debug.Log(responseStr);
        });
    }

    /// <summary>
    /// BUG 反馈
    /// </summary>
    public void SendBug(string paramter)
    {
        PostRequestByUniRx(InterfaceConstant.GetSendBug(), BuildHead(paramter), (responseStr) =>
        {
            Debug.Log(responseStr);
        });
    }

    /// <summary>
    /// 请求资源
    /// </summary>
    /// <param name="categoryId"></param>
    public void RequestResource(long categoryId, Action<List<AssetBean>> callback)
    {
        // Built by string concatenation. For example, categoryId 5 gives
        // {"page":1,"category_id":5}.
        string parameter = "{\"page\":1,\"category_id\":" + categoryId + "}";
        PostRequestByUniRx(InterfaceConstant.GetAssets(), BuildHead(parameter), (res) =>
        {
            if (callback != null)
            {
                callback(JsonUtils.GetAssetBeanList(res));
            }
        });
    }

    /// <summary>
    /// 商品列表
    /// </summary>
    /// <param name="callback"></param>
    public void GetGoodsList(Action<string> callback, int categoryId = 0)
    {
        // This endpoint uses the key categoryId, while RequestResource uses category_id. The
        // default 0 gives {"page":1,"categoryId":0}.
        string data = "{\"page\":1,\"categoryId\":" + categoryId + "}";
        PostRequestByUniRx(InterfaceConstant.GetGoodsList(), BuildHead(data), callback);
    }

    /// <summary>
    /// 创建订单 商品ID
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void OrderAdd(long id, Action<string> callback, int goodsNum = 1)
    {
        // For example, id 42 with the default count gives {"goodsId":42,"goodsNum":1}.
        string paramterData = "{\"goodsId\":" + id + ",\"goodsNum\":" + goodsNum + "}";
        Debug.Log(paramterData);
        PostRequestByUniRx(InterfaceConstant.GetOrderAdd(), BuildHead(paramterData), callback);
    }

    /// <summary>
    /// 订单支付
    /// </summary>
    /// <param name="parameter"></param>
    /// <param name="callback"></param>
    public void OrderPay(string parameter, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetOrderPay(), BuildHead(parameter), callback);
    }

    public void OrderIsPayOk(string paramter, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetOrderIsPayOk(), BuildHead(paramter), callback);
    }

    /// <summary>
    /// 消息列表
    /// </summary>
    /// <param name="paramter">id是消息id用于刷新消息是否已读状态</param>
    public void GetMsgList(string paramter, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetMsgList(), BuildHead(paramter), callback);
    }

    public void MsgRead(string paramter)
    {
        PostRequestByUniRx(InterfaceConstant.GetMsgRead(), BuildHead(paramter), (responseStr) =>
        {
            Debug.Log(responseStr);
        });
    }

    /// <summary>
    /// 优惠券
    /// </summary>
    /// <param name="callback"></param>
    public void Coupon(Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetCoupon(), BuildHead("{}"), callback);
    }

    /// <summary>
    /// 请求单个素材
    /// </summary>
    /// <param name="paramter"></param>
    /// <param name="callback"></param>
    public void SingleResource(string paramter, Action<string> callback)
    {
        PostRequestByUniRx(InterfaceConstant.GetSingleResource(), BuildHead(paramter), callback);
    }

    /// <summary>
    /// 请求微信二维码
    /// </summary>
    /// <param name="callback"></param>
    public void GetWechatCode(Action<string> callback)
    {
        Debug.Log("获取微信登录二维码");
        // Requested before login, so it uses BuildHeadNoToken with an empty JSON object.
        PostRequestByUniRx(InterfaceConstant.GetWechatCode(), BuildHeadNoToken("{}"), callback);
    }

    /// <summary>
    /// 请求微信登录状态
    /// </summary>
    /// <param name="token"></param>
    /// <param name="callback"></param>
    public void GetWeChatLoginStatus(string token, Action<string> callback)
    {
        Debug.Log("获取微信登录状态");
        // The token argument becomes the encrypted data body itself; it is not placed in
        // sessionId.
        PostRequestByUniRx(InterfaceConstant.GetWechatLogin(), BuildHeadNoToken(token), callback);
    }

    /// <summary>
    /// 激活码兑换
    /// </summary>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public void GetVipCharge(string data, Action<string> action)
    {
        Debug.Log("VIP 序列号兑换");
        PostRequestByUniRx(InterfaceConstant.GetVipCharge(), BuildHead(data), action);
    }

    /// <summary>
    /// 授权开始
    /// </summary>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public void GetCllentAuthStart(string data, Action<string> action)
    {
        Debug.Log("授权开始");
        // data is placed between quotes as is, so it must contain no quote or backslash for the
        // JSON to stay valid. For example, "A1" gives {"orderSn":"A1"}.
        string value = "{\"orderSn\":\"" + data + "\"}";
        PostRequestByUniRx(InterfaceConstant.GetStartExportfunction(), BuildHead(value), action);
    }

    /// <summary>
    /// 授权结束
    /// </summary>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public void GetCllentAuthEnd(string data, Action<string> action)
    {
        Debug.Log("授权结束");
        // Same rule as the start call, using the authSn key instead.
        string value = "{\"authSn\":\"" + data + "\"}";
        Debug.Log("授权结束：：" + value);
        PostRequestByUniRx(InterfaceConstant.GetEndTheendtxport(), BuildHead(value), action);
    }

    /// <summary>
    /// 获取公告接口
    /// </summary>
    public void GetApilist(Action<string> action)
    {
        Debug.Log("获取公告");
        PostRequestByUniRx(InterfaceConstant.GetApilist(), BuildHead("{}"), action);
    }

    /// <summary>
    /// 获取会员数据
    /// </summary>
    public void VipSet(Action<string> action)
    {
        PostRequestByUniRx(InterfaceConstant.VipSet(), BuildHead("{}"), action);
    }

    /// <summary>
    /// 验证会员
    /// </summary>
    public void VipCheck(Action<string> action)
    {
        PostRequestByUniRx(InterfaceConstant.VipCheck(), BuildHead("{}"), action);
    }

    /// <summary>
    /// 验证Token
    /// </summary>
    public void CheckToken(Action<string> action)
    {
        Debug.Log("检查toke");
        PostRequestByUniRx(InterfaceConstant.CheckToken(), BuildHead("{}"), action);
    }

    /// <summary>
    /// 编辑个人信息
    /// </summary>
    public void EditUserInfo(string userData, Action callback, Action<string> resultData, byte[] data = null, string fileName = "")
    {
        // Returns without a token, and then neither callback nor resultData runs.
        if (string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            return;
        }
        // Rebuilds the BuildHead envelope inline so a binary part can be added before posting. The
        // key derivation must stay identical to BuildHead's.
        string tireStampValues = TimeStamp.GetTimeStame();
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(tireStampValues + Constant.NETWORK_TOKEN + CON_KEY) + KEY_SUFFIX);
        string data2 = AesBase.AesEncryptor_Base64(userData, key);
        WWWForm form = new WWWForm();
        form.AddField("seqId", tireStampValues);
        form.AddField("protover", 12);
        form.AddField("sessionId", Constant.NETWORK_TOKEN);
        form.AddField("termId", PublicAttribute.userVersion);
        form.AddField("termClass", 1);
        form.AddField("cliver", 212);
        form.AddField("data", data2);
        // A file is attached, under field "sss", only when there are bytes and a file name.
        if (data != null && data.Length > 0 && !string.IsNullOrEmpty(fileName))
        {
            form.AddBinaryData("sss", data, fileName, "multipart/form-data");
        }

        PostRequestByUniRx(InterfaceConstant.GetEditUserInfo(), form, (result) =>
        {
            // callback runs first, then resultData. Both run even when the request failed, in
            // which case result is null.
            if (callback != null)
            {
                callback();
            }
            if (resultData != null)
            {
                resultData(result);
            }
        });
    }

    /// <summary>
    /// 反馈
    /// </summary>
    /// <param name="userJsonData"></param>
    /// <param name="dataList"></param>
    public void FeedbackAdd(string userJsonData, List<ImgData> dataList)
    {
        // dataList must be non-null, because it is iterated without a check.
        if (string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            return;
        }
        string tireStampValues = TimeStamp.GetTimeStame();
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(tireStampValues + Constant.NETWORK_TOKEN + CON_KEY) + KEY_SUFFIX);
        string data2 = AesBase.AesEncryptor_Base64(userJsonData, key);
        WWWForm form = new WWWForm();
        form.AddField("seqId", tireStampValues);
        form.AddField("protover", 12);
        form.AddField("sessionId", Constant.NETWORK_TOKEN);
        form.AddField("termId", PublicAttribute.userVersion);
        form.AddField("termClass", 1);
        form.AddField("cliver", 212);
        form.AddField("data", data2);
        // Each non-empty buffer is sent as "sss" plus its list index, so skipped entries leave
        // gaps. For example, buffers at 0 and 2 are sent as sss0 and sss2.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].buffer != null)
            {
                if (dataList[i].buffer.Length > 0)
                    form.AddBinaryData("sss" + i, dataList[i].buffer, dataList[i].fileName, "multipart/form-data");
            }
        }

        // The response is discarded. The caller gets no result.
        PostRequestByUniRx(InterfaceConstant.GetFeedback(), form, (s) => { });
    }

    private IEnumerator NetworkRequest(string url, string postParameter, Action<string> action)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Content-Type", "text/json");
        WWW www = new WWW(url, Encoding.UTF8.GetBytes(postParameter), header);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (action != null)
            {
                action(www.text);
            }
        }
        else
        {
            Debug.LogFormat("网络请求错误 {0}", www.error);
        }
    }
    
    private void NetworkRequestByUniRx(string url, string content, Action<string> callback)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Content-Type", "text/json");
    }

    /// <summary>
    /// Every endpoint method goes through here to Post, so Post's guards apply to all of them.
    /// </summary>
    private void PostRequestByUniRx(string url, WWWForm wwwForm, Action<string> callback)
    {
        Post(url, wwwForm, callback);
    }

    /// <summary>
    /// Public, so other classes can post a prebuilt form through the same guards and coroutine.
    /// </summary>
    public void Post(string url, WWWForm wwwForm, Action<string> callback = null)
    {
        // In the standalone build it returns before any request, and the callback is never
        // invoked.
        if (PublicAttribute.useType == EnumController.UseType.StandaloneVersion)
        {
            return;
        }

        try
        {
            // A null form, which BuildHead returns without a token, is logged and dropped without
            // calling back.
            if (url != null && wwwForm != null)
            {
                StartCoroutine(PostWWW(url, wwwForm, callback));
            }
            else
            {
                Debug.Log("参数不能为空：：" + url + " :: " + wwwForm);
            }
        }
        catch (Exception e)
        {
            Debug.Log("网络请求报错::" + e);
        }
    }

    private IEnumerator PostWWW(string url, WWWForm wwwForm, Action<string> callback = null)
    {
        Debug.Log(url);
        WWW www = new WWW(url, wwwForm);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (callback != null)
            {
                callback(www.text);
            }
        }
        else
        {
            Debug.Log("网络请求报错：" + www.error);
            if (callback != null)
            {
                callback(null);
            }
        }
    }

    /// <summary>
    /// Login content reused by GetLog and GetToken. It stays null until Login runs.
    /// </summary>
    private string userData;

    #region Interval Func
    /// <summary>
    /// Assumes mPanelDict holds a UserInfoPanel under UserInfoPanel. A missing key throws, and a
    /// different type makes the as-cast null.
    /// </summary>
    public void UpdateUserData()
    {
        controller.tool.UpdateUserData();
        (controller.view.mPanelDict[EnumController.UIPanelType.UserInfoPanel] as UserInfoPanel).UpdateUserData();
    }

    public void ClosePayPanel()
    {
        (controller.view.mPanelDict[EnumController.UIPanelType.UserInfoPanel] as UserInfoPanel).ClosePayPanel();
    }
    #endregion

    #region User Data Store
    /// <summary>
    /// 用户存储数据添加
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <param name="data"></param>
    /// <param name="buffer"></param>
    /// <param name="callback"></param>
    public void UserDataStoreAdd(int type, string name, string data, byte[] buffer, Action<string> callback)
    {
        // If building the JSON throws, content stays empty, and that empty string is still
        // encrypted and posted.
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["type"] = type;
            jsonData["name"] = name;
            jsonData["data"] = data;
            // Adds a0, a1 and a2 into the same object, so it must run before ToJson.
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        // buffer must be non-null. An empty array sends no file, and any bytes are always labelled
        // a.jpg.
        if (buffer.Length > 0)
        {
            form.AddBinaryData("sss", buffer, "a.jpg", "multipart/form-data");
        }
        PostDataCommon(InterfaceConstant.DataStoreAdd(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// 用户存储数据列表
    /// </summary>
    /// <param name="callback"></param>
    public void UserDataStoreList(Action<string> callback)
    {
        // Shortcut for list type 0.
        UserDataStoreList(0, callback);
    }

    /// <summary>
    /// 用户存储数据列表 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callback"></param>
    public void UserDataStoreList(int type, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["type"] = type;
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreList(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// 用户存储数据删除
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void UserDataStoreDelete(int id, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["id"] = id;
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreDelete(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// 用户存储数据修改
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <param name="callback"></param>
    public void UserDataStoreUpdate(int id, string name, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["id"] = id;
            jsonData["name"] = name;
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreUpdate(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// Replies on these endpoints are envelopes whose data field is decrypted with their own seqId
    /// through ToolsCommon.DecodeData. A missing field, bad JSON or a null result from a failed
    /// request is logged here.
    /// </summary>
    private void PostDataCommon(string url, WWWForm form, Action<string> callback)
    {
        PostRequestByUniRx(url, form, (result) =>
        {
            string decodeData = string.Empty;
            try
            {
                LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
                decodeData = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            }
            catch (Exception ex)
            {
                Debug.LogError("PostDataCommon Decode Json Parse Error:" + ex);
            }
            // The callback therefore gets either non-empty decrypted text or null, never an empty
            // string.
            if (!string.IsNullOrEmpty(decodeData))
            {
                if (callback != null)
                {
                    callback(decodeData);
                }
            }
            else if (callback != null)
            {
                callback(null);
            }
        });
    }

    /// <summary>
    /// Same envelope as BuildHead, but with no token check and no try/catch. It always returns a
    /// form, and the key uses whatever Constant.NETWORK_TOKEN currently holds.
    /// </summary>
    private WWWForm BuildFormCommon(string data)
    {
        string tireStampValues = TimeStamp.GetTimeStame();
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(tireStampValues + Constant.NETWORK_TOKEN + CON_KEY) + KEY_SUFFIX);
        string data2 = AesBase.AesEncryptor_Base64(data, key);
        WWWForm form = new WWWForm();
        form.AddField("seqId", tireStampValues);
        form.AddField("protover", 12);
        form.AddField("sessionId", Constant.NETWORK_TOKEN);
        form.AddField("termId", PublicAttribute.userVersion);
        form.AddField("termClass", 1);
        form.AddField("cliver", 212);
        form.AddField("data", data2);
        return form;
    }

    private void BuildJsonCommon(LitJson.JsonData jsonData)
    {
        string vcTitle = string.Format("{0}@{1}", MonoSingleton<VersionMgr>.Instance.getVersionCode(), MonoSingleton<VersionMgr>.Instance.getVersionName());
        string tokenStr = string.Empty;

        jsonData["a0"] = 1;
        jsonData["a1"] = vcTitle;
        if (!string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            tokenStr = Constant.NETWORK_TOKEN;
        }
        jsonData["a2"] = tokenStr;
    }
    #endregion
    
    #region DataStoreList......
    /// <summary>
    /// 存储字列表 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <param name="callback"></param>
    public void DataStoreList(int type, string name, string tag, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["type"] = type;
            // name and tag are added only when non-empty, so they are left out of the JSON rather
            // than sent as empty strings.
            if (!string.IsNullOrEmpty(name))
            {
                jsonData["name"] = name;
            }
            if (!string.IsNullOrEmpty(tag))
            {
                jsonData["tag"] = tag;
            }
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("DataStoreList Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreList(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    public void DataStoreList(int type, Action<string> callback)
    {
        // Passes null name and tag, so only type and the common fields are sent.
        DataStoreList(type, null, null, callback);
    }
    #endregion

    #region DataStoreUpdate......
    /// <summary>
    /// 存储字修改 
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void DataStoreUpdate(int id,string name, string tag, string data, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["id"] = id;
            if (!string.IsNullOrEmpty(name))
            {
                jsonData["name"] = name;
            }
            // Empty values are left out, so this call cannot set name, data or tag to an empty
            // string.
            if (!string.IsNullOrEmpty(data))
            {
                jsonData["data"] = data;
            }
            if (!string.IsNullOrEmpty(tag))
            {
                jsonData["tag"] = tag;
            }
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("DataStoreUpdate Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreUpdate(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    public void DataStoreUpdate(int id, string data, Action<string> callback)
    {
        // Updates only data, leaving name and tag out of the request.
        DataStoreUpdate(id, null, null, data, callback);
    }
    #endregion

    #region DataStoreDelete
    /// <summary>
    /// 存储字删除 
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void DataStoreDelete(int id, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["id"] = id;
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("DataStoreDelete Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        PostDataCommon(InterfaceConstant.DataStoreDelete(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }
    #endregion

    #region DataStoreAdd
    /// <summary>
    /// 储存字段添加
    /// </summary>
    /// <param name="type">表类型 1->视频，2->图片，3->其他</param>
    /// <param name="name">文件名</param>
    /// <param name="data">用户输入数据</param>
    /// <param name="tag">二级分类</param>
    /// <param name="buffers">资源列表( Key :资源文件后缀名, Value :资源 Byte[] )</param>
    /// <param name="callback">请求回调</param>
    public void DataStoreAdd(int type, string name, string data, string tag, Dictionary<string, byte[]> buffers, Action<string> callback)
    {
        // Unlike name and data, tag is added only when non-empty.
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["type"] = type;
            jsonData["name"] = name;
            jsonData["data"] = data;
            if (!string.IsNullOrEmpty(tag))
            {
                jsonData["tag"] = tag;
            }
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        // For each entry, the form field is the key up to its first dot and the file name is the
        // whole key. "cover.png" gives field "cover" and file "cover.png"; a key without a dot,
        // such as "png", is used unchanged for both.
        if (buffers != null && buffers.Count > 0)
        {
            foreach (string _key in buffers.Keys)
            {
                form.AddBinaryData(_key.Split('.')[0], buffers[_key], _key, "multipart/form-data");
            }
        }
        PostDataCommon(InterfaceConstant.DataStoreAdd(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }
    #endregion

    #region ImageFilter
    /// <summary>
    /// 图片滤镜风格转换
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="buffer">图片数据</param>
    /// <param name="info">用户输入数据( 作为问题反馈时使用 )</param>
    /// <param name="callback">请求回调</param>
    public void ImageFilter(ImageFilterType2 type, byte[] buffer, string info, Action<string> callback)
    {
        string content = string.Empty;
        try
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            string style = string.Empty;
            // Any type without a case here sends an empty style string.
            switch (type)
            {
                case ImageFilterType2.Pencil:
                    style = "pencil";
                    break;
                case ImageFilterType2.ColorPencil:
                    style = "color_pencil";
                    break;
                case ImageFilterType2.Cartoon:
                    style = "cartoon";
                    break;
                default:
                    break;
            }
            jsonData["style"] = style;
            jsonData["info"] = info;
            // The hash covers the whole buffer, so buffer must be non-null both here and in the
            // length check below.
            string md5 = StringUtils.EncryptionByMD5(buffer);
            jsonData["md5"] = md5;
            Debug.Log("md5::" + md5);
            BuildJsonCommon(jsonData);
            content = jsonData.ToJson();
        }
        catch (Exception ex)
        {
            Debug.LogError("User Data Store Update Json Parse Error:" + ex);
        }
        WWWForm form = BuildFormCommon(content);
        if (buffer.Length > 0)
        {
            // Always sent as field img0 with the file name a.jpg.
            form.AddBinaryData("img0", buffer, "a.jpg", "multipart/form-data");
        }
        PostDataCommon(InterfaceConstant.ImageFilter(), form, (result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }
    #endregion

    #region Manual
    public void OpenTutarials()
    {
        // OpenTutarials and OpenFAQ only pick a base URL; OpenWebsite adds the encrypted
        // parameter.
        OpenWebsite(InterfaceConstant.GetUrlTutarials());
    }

    public void OpenFAQ()
    {
        OpenWebsite(InterfaceConstant.GetUrlFAQ());
    }

    private void OpenWebsite(string baseUrl)
    {
        // Without a token no URL is opened, and only an error is logged.
        if (string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            Debug.LogError("OpenWebsite token error...");
            return;
        }
        try
        {
            string confVal = string.Empty;
            LitJson.JsonData jsonData = new LitJson.JsonData();
            BuildJsonCommon(jsonData);
            confVal = jsonData.ToJson();

            // key = MD5(MD5(CON_WEBSITE_KEY) + KEY_SUFFIX). There is no timestamp or token, so the
            // page can decrypt it without a seqId.
            string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(CON_WEBSITE_KEY) + KEY_SUFFIX);
            string data2 = AesBase.AesEncryptor_Base64(confVal, key);
            // The Base64 text can contain +, / and =, which must be escaped before being appended
            // to a URL.
            data2 = WWW.EscapeURL(data2);
            // The encrypted value is appended directly, so baseUrl must already end with the query
            // parameter it belongs to.
            string url = string.Format("{0}{1}", baseUrl, data2);

            Application.OpenURL(url);
        }
        catch (Exception ex)
        {
            Debug.LogError("OpenWebsite build json error:" + ex);
        }
    }
    #endregion
}
