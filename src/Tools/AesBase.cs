/*
 * Encrypts and decrypts strings with Rijndael in ECB mode and PKCS7 padding, using the key's UTF-8
 * bytes exactly as given and Base64 for the ciphertext text. Both methods log any exception and
 * return null.
 */
using System;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;

namespace Tools
{
    public class AesBase
    {
        public AesBase()
        {

        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="EncryptStr">需要加密的字符串</param>
        /// /// <param name="Key">约定好的Key</param>
        public static string AesEncryptor_Base64(string EncryptStr, string Key)
        {
            try
            {
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(Key);
                byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(EncryptStr);

                RijndaelManaged rDel = new RijndaelManaged();
                // The key bytes are used without padding or truncation, so the key must be 16, 24
                // or 32 UTF-8 bytes; any other length throws here and the method returns null.
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = rDel.CreateEncryptor();
                // With the default 128-bit block, PKCS7 always adds padding. A 3-byte input
                // becomes one 16-byte block (24 Base64 characters), and exactly 16 bytes become
                // 32.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception ex)
            {

                Debug.Log("AesEncryptor_Base64 error:" + ex);
                return null;
            }
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="DecryptStr">需要解密的字符串</param>
        /// /// <param name="Key">约定好的Key</param>
        public static string AesDecryptor_Base64(string DecryptStr, string Key)
        {
            try
            {
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(Key);
                // Input that is not Base64 throws inside the try, so it also yields null.
                byte[] toDecryptArray = Convert.FromBase64String(DecryptStr);

                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = rDel.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                Debug.Log("AesDecryptor_Base64 error:" + ex);
                return null;
            }
        }

    }
}
