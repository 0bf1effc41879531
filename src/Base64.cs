/*
 * Converts strings to and from Base64 with a caller-chosen text encoding, and returns the input
 * unchanged when conversion fails.
 */
using System;
using UnityEngine;
using System.Text;

public class Base64
{

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="encode">编码</param>
    /// <param name="source">要加密的字符串</param>
    public static string EncodeBase64(Encoding encode, string source)
    {
        string result = string.Empty;

        // GetBytes runs outside the try, so a null source throws to the caller instead of falling
        // back.
        byte[] bytes = encode.GetBytes(source);
        try
        {
            result = Convert.ToBase64String(bytes);
        }
        catch
        {
            result = source;
        }
        return result;
    }


    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="encode">编码</param>
    /// <param name="source">要解密的字符串</param>
    public static string DecodeBase64(Encoding encode, string source)
    {
        string result = string.Empty;
        try
        {
            // Invalid Base64 is caught and the source is returned as is. For example "abc", whose
            // length is not a multiple of 4, decodes to "abc", so the result alone does not show
            // whether decoding failed.
            byte[] bytes = Convert.FromBase64String(source);
            result = encode.GetString(bytes);
        }
        catch
        {
            result = source;
        }

        return result;
    }
}
