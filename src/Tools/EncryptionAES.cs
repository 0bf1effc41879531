/*
 * Encrypts and decrypts strings with Rijndael in its default CBC mode and PKCS7 padding. Any key
 * and vector strings are accepted, because the key is normalized to 32 bytes and the vector to 16.
 * AESEncrypts writes the UTF-8 plaintext through a CryptoStream into memory and returns Base64.
 * AESDecrypts reverses this, reading the decrypted stream in chunks. Both calls need the same key
 * and vector strings to round-trip.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Tools 
{
    public class EncryptionAES
{
        public EncryptionAES()
        {
           
        }


        /// <summary>
        /// Round-trips a fixed string through both methods and logs the ciphertext and the
        /// recovered text.
        /// </summary>
        private void SampleCode()
        {

            string key = "123456781234567812345678";
            string vector = "1234567812345678";

            string Data = AESEncrypts("abcdefghigklmnopqrstuvwxyz0123456789", key, vector);

            Debug.Log(Data);
            Debug.Log(AESDecrypts(Data, key, vector));
        }


        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="Data">被加密的明文</param>
        /// <param name="Key">密钥</param>
        /// <param name="Vector">向量</param>
        /// <returns>密文</returns>
        public static string AESEncrypts(string Data, string Key, string Vector = "")
        {
            Byte[] plainBytes = Encoding.UTF8.GetBytes(Data);

            Byte[] bKey = new Byte[32];
            // Pads the key with spaces to 32 characters, then copies exactly 32 UTF-8 bytes. A
            // 10-character ASCII key gets 22 trailing spaces. For longer keys only the first 32
            // bytes count, so keys that differ only after that encrypt alike.
            Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

            Byte[] bVector = new Byte[16];
            // Same rule at 16 bytes for the vector; the default empty vector becomes 16 space
            // bytes.
            Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);

            Byte[] Cryptograph = null;
            Rijndael Aes = Rijndael.Create();

            try
            {

                using (MemoryStream Memory = new MemoryStream())
                {

                    using (CryptoStream Encryptor = new CryptoStream(Memory, Aes.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                    {

                        Encryptor.Write(plainBytes, 0, plainBytes.Length);
                        // FlushFinalBlock writes the padded last block before ToArray reads the
                        // buffer; without it, the final block would be missing from the result.
                        Encryptor.FlushFinalBlock();

                        Cryptograph = Memory.ToArray();

                    }

                }

            }
            catch (Exception ex)
            {
                Debug.Log("AESEncrypts error:" + ex);
                Cryptograph = null;
            }

            // A failure caught above returns null instead of Base64.
            if (Cryptograph == null)
            {
                return null;
            }
            return Convert.ToBase64String(Cryptograph);
        }


        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="Data">被解密的密文</param>
        /// <param name="Key">密钥</param>
        /// <param name="Vector">向量</param>
        /// <returns>明文</returns>
        public static string AESDecrypts(string Data, string Key, string Vector = "")
        {

            // Base64 decoding and the key and vector setup run outside the try, so malformed
            // Base64 or a null key throws to the caller instead of returning null.
            Byte[] encryptedBytes = Convert.FromBase64String(Data);

            Byte[] bKey = new Byte[32];
            Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

            Byte[] bVector = new Byte[16];
            Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);

            Byte[] original = null;
            Rijndael Aes = Rijndael.Create();

            try
            {

                using (MemoryStream Memory = new MemoryStream(encryptedBytes))
                { //Create Streams for decryption,

                    using (CryptoStream Decryptor = new CryptoStream(Memory, Aes.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                    {
                        using (MemoryStream originalMemory = new MemoryStream())
                        {

                            Byte[] Buffer = new Byte[1024];
                            Int32 readBytes = 0;

                            // Reads 1024 bytes at a time until Read returns 0, which collects
                            // plaintext of any length.
                            while ((readBytes = Decryptor.Read(Buffer, 0, Buffer.Length)) > 0)
                            {
                                originalMemory.Write(Buffer, 0, readBytes);
                            }

                            original = originalMemory.ToArray();

                        }

                    }

                }

            }
            catch (Exception ex)
            {
                // Errors raised while decrypting, such as invalid padding, are logged and turned
                // into null.
                Debug.Log("AESDecrypts error:" + ex);
                original = null;
            }

            if (original == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(original);
        }


    }
}
