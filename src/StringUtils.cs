/*
 * Static helpers for MD5 hex digests, JSON key lookup, phone and password form checks, and AES
 * encryption of picture strings. The check methods return a CheckResult that marks success, or one
 * built by Fail that carries only a message in info. Both AES methods pass the same two constants
 * to EncryptionAES, so encryption and decryption share one key and vector.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using LitJson;
using Tools;

/// <summary>
/// 字符串工具：MD5、账号密码校验、快拍图片加密
/// </summary>
public static class StringUtils
{
    private const string PICTURE_KEY = "PICTURE_KEY_PLACEHOLDER";
    private const string PICTURE_VECTOR = "PICTURE_VECTOR_PLACEHOLDER";

    /// <summary>
    /// UTF-8 字节的 MD5，小写十六进制
    /// </summary>
    public static string EncryptionByMD5(string str)
    {
        return EncryptionByMD5(Encoding.UTF8.GetBytes(str));
    }

    public static string EncryptionByMD5(byte[] buffer)
    {
        using (MD5 md5 = MD5.Create())
        {
            // BitConverter gives pairs such as "9E-10-7D". Removing the dashes and lower-casing
            // yields 32 lowercase hex characters, the form ToolsCommon feeds into a second MD5 for
            // its key.
            return BitConverter.ToString(md5.ComputeHash(buffer)).Replace("-", string.Empty).ToLower();
        }
    }

    /// <summary>
    /// JSON 对象是否有这个键
    /// </summary>
    public static bool CheckContains(JsonData json, string key)
    {
        return json.ContainsKey(key);
    }

    /// <summary>
    /// 校验手机号
    /// </summary>
    public static CheckResult CheckAccount(string account)
    {
        if (string.IsNullOrEmpty(account))
        {
            return Fail("账号不能为空");
        }
        // The pattern needs exactly 11 digits starting with 1: "13800138000" passes, while
        // "+8613800138000" and "1380013800a" fail. The second digit is not checked.
        return Regex.IsMatch(account, @"^1\d{10}$") ? new CheckResult { isSuccess = true } : Fail("请输入正确的手机号");
    }

    /// <summary>
    /// 校验密码（6-16位）
    /// </summary>
    public static CheckResult CheckPassword(string password)
    {
        if (string.IsNullOrEmpty(password))
        {
            return Fail("密码不能为空");
        }
        // Length counts UTF-16 chars, so lengths 6 and 16 both pass and "12345" fails. No
        // character-class rule applies.
        return password.Length >= 6 && password.Length <= 16 ? new CheckResult { isSuccess = true } : Fail("密码长度为6-16位");
    }

    private static CheckResult Fail(string info)
    {
        return new CheckResult { info = info };
    }

    /// <summary>
    /// 快拍图片加密
    /// </summary>
    public static string AESEncrypt(string str)
    {
        return EncryptionAES.AESEncrypts(str, PICTURE_KEY, PICTURE_VECTOR);
    }

    /// <summary>
    /// 快拍图片解密
    /// </summary>
    public static string AESDncrypt(string str)
    {
        return EncryptionAES.AESDecrypts(str, PICTURE_KEY, PICTURE_VECTOR);
    }
}
