/*
 * Shared helpers for decrypting server replies, reading JSON fields with empty or zero defaults,
 * and running an action after a delay through a Unity coroutine. DecodeData derives its AES key
 * from the reply's seqId and, when asked, the network token, then hands decryption to AesBase. The
 * typed getters all go through GetJsonString, so a missing or null field becomes "" and then 0.
 */
using System;
using System.Collections;
using LitJson;
using MVCS;
using Tools;
using UnityEngine;

/// <summary>
/// 通用工具
/// </summary>
public static class ToolsCommon
{
    // The same values as StoresManager's, which builds the request keys.
    private const string CON_KEY = "CON_KEY_PLACEHOLDER";
    private const string KEY_SUFFIX = "KEY_SUFFIX_PLACEHOLDER";

    /// <summary>
    /// 解密服务器返回的 data，密钥与请求时相同；解不开时返回 null
    /// </summary>
    public static string DecodeData(string data, string seqId, bool useToken)
    {
        string token = useToken ? Constant.NETWORK_TOKEN : null;
        // The key is MD5(MD5(seqId + token + CON_KEY) + KEY_SUFFIX) as lowercase hex. With
        // useToken false, the null token concatenates as empty, so only seqId varies.
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(seqId + token + CON_KEY) + KEY_SUFFIX);
        return AesBase.AesDecryptor_Base64(data, key);
    }

    /// <summary>
    /// 取字段的文本，没有或为 null 时返回空串
    /// </summary>
    public static string GetJsonString(JsonData json, string key)
    {
        return StringUtils.CheckContains(json, key) && json[key] != null ? json[key].ToString() : string.Empty;
    }

    public static int GetJsonInt(JsonData json, string key)
    {
        string value = GetJsonString(json, key);
        // An absent field gives 0, but present non-numeric text such as "1.5" makes int.Parse
        // throw.
        return value.Length == 0 ? 0 : int.Parse(value);
    }

    public static float GetJsonFloat(JsonData json, string key)
    {
        string value = GetJsonString(json, key);
        return value.Length == 0 ? 0 : float.Parse(value);
    }

    /// <summary>
    /// 延时执行（在 ControllerManager 上开协程）
    /// </summary>
    public static void DelayedTime(float time, Action action)
    {
        DelayedTime(Singleton<ControllerManager>.Instance, time, action);
    }

    public static void DelayedTime(MonoBehaviour mono, float time, Action action)
    {
        // The coroutine runs on mono, so deactivating that object's GameObject or destroying it
        // stops the wait, and action is then never called.
        mono.StartCoroutine(Delayed(time, action));
    }

    private static IEnumerator Delayed(float time, Action action)
    {
        yield return new WaitForSeconds(time);
        action();
    }

    public static void Log<T>(T msg)
    {
        Debug.Log(msg);
    }
}
