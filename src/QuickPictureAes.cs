/*
 * Stores and restores capture images as encrypted text files. The writers take image bytes already
 * turned into Base64, encrypt that string with StringUtils.AESEncrypt and write it to the target
 * file, creating the file first if needed. The reader reverses this with StringUtils.AESDncrypt
 * and Base64 decoding to return raw image bytes. PictureCache writes a decrypted copy to a plain
 * file, and GetPictureCacheBytes reads a rendered image back as Base64 for a callback.
 * FilterStartCoroutine is the public way into the filter variant, which also resets file
 * attributes before writing.
 */
using System;
using System.IO;
using UnityEngine;
using System.Drawing;
/// <summary>
/// 快拍图片Aes
/// </summary>
public class QuickPictureAes
{
    /// <summary>
    /// 快拍图像文件Aes加密成例如：12334.tds文件方法
    /// </summary>
    /// <param name="str">Texture2DByte的值（已被转化成String型）</param>
    /// <param name="filePath">Aes加密成图像文件后的路径，包括文件名和focus以.tds结尾</param>
    public static void ShotPicAESEncrypts(string str, string filePath, Action call = null)
    {
        // A null or empty string writes nothing and skips the callback.
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        filePath = filePath.Replace("\\", "/");

        string strT = StringUtils.AESEncrypt(str);//自定义算法

        // The file is created with CreateNew and closed at once, so no handle stays open when the
        // StreamWriter opens the path. Append false then overwrites any existing content.
        if (!File.Exists(filePath))
        {
            //判断文件存不存在
            FileStream fs = new FileStream(filePath, FileMode.CreateNew);
            fs.Close();
        }
        try
        {
            StreamWriter writer = new StreamWriter(filePath, false);//只要创建文件写入流，不管需不需要进行文件的复制操作，这个文件被创建文件流已经占用
            writer.Write(strT);//这里是IO在等待。
            writer.Flush();
            writer.Close();
        }
        catch (Exception e)
        {
            // A failed write is logged, and the callback does not run.
            Debug.LogFormat("打开文件被占用{0}", e);
            return;
        }
        if (null != call)
            call();
    }

    /// <summary>
    ///快拍图像文件Aes加密成例如：12334.tds文件方法,在拍摄时候没有进行滤镜处理的根据isFilter去监测是否copy
    /// </summary>
    /// <param name="str"></param>
    /// <param name="filePath"></param>
    private static void ShotPicFilterAESEncrypts(string str, string filePath, Action call)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        filePath = filePath.Replace("\\", "/");
        string strT = StringUtils.AESEncrypt(str);

        if (!File.Exists(filePath))
        {//判断文件存不存在
            FileStream fs = new FileStream(filePath, FileMode.CreateNew);
            fs.Close();//关闭文件流，不然会报错。文件被占用
        }
        try
        {
            // Resetting attributes to Normal clears ReadOnly so the overwrite can open the file.
            File.SetAttributes(filePath, FileAttributes.Normal);//设置filePath路径下的文件为普通属性
                                                                //创建文件访问句柄
            StreamWriter writer = new StreamWriter(filePath, false);//文件被占用 异常
            writer.Write(strT);//这里是IO在等待。
            writer.Flush();
            writer.Close();
        }
        catch (Exception e)
        {
            Debug.LogFormat("打开文件被占用{0}", e);
            return;
        }
        if (null != call)
            call();
    }
    /// <summary>
    /// Same steps as the overload above but with no callback; a failed write is only logged.
    /// </summary>
    private static void ShotPicFilterAESEncrypts(string str, string filePath)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        filePath = filePath.Replace("\\", "/");
        string strT = StringUtils.AESEncrypt(str);

        if (!File.Exists(filePath))
        {//判断文件存不存在
            FileStream fs = new FileStream(filePath, FileMode.CreateNew);
            fs.Close();//关闭文件流，不然会报错。文件被占用
        }
        try
        {
            File.SetAttributes(filePath, FileAttributes.Normal);//设置filePath路径下的文件为普通属性
                                                                //创建文件访问句柄
            StreamWriter writer = new StreamWriter(filePath, false);//文件被占用 异常
            writer.Write(strT);//这里是IO在等待。
            writer.Flush();
            writer.Close();
        }
        catch (Exception e)
        {
            Debug.LogFormat("打开文件被占用{0}", e);
        }
    }

    /// <summary>
    /// 快拍图像文件解密方法
    /// </summary>
    /// <param name="path">图像文件Aes加密后的路径，包括名字和focus以.tds结尾</param>
    public static byte[] ShotPictureAESDncrypt(string path)
    {
        // If the file cannot be opened, the method logs and returns null. Errors from decryption
        // or Base64 decoding are not caught here and reach the caller.
        StreamReader mStream = null;
        try
        {
            mStream = File.OpenText(path);
        }
        catch (Exception)
        {
            Debug.Log("该路径不存在");
            return null;
        }
        string s = mStream.ReadToEnd();
        mStream.Close();
        mStream.Dispose();
        // The decrypted text must be Base64, as the writers above produce it, for FromBase64String
        // to accept it.
        string stringDecrypted = StringUtils.AESDncrypt(s);
        return Convert.FromBase64String(stringDecrypted);
    }
    /// <summary>
    ///解密之前得到本地原图信息saveBytes信息解密生成图片临时存入
    /// </summary>
    /// <param name="encryptedPath">图像文件Aes加密后的路径，包括名字和focus以.tds结尾</param>
    /// <param name="Copyname">复制图像文件解密后的路径，包括名字和focus以.jpg结尾</param>
    public static void PictureCache(string encryptedPath, string Copyname)
    {
        // A missing encrypted file returns quietly. A null result from ShotPictureAESDncrypt makes
        // WriteAllBytes throw, which is logged by the catch below.
        if (!File.Exists(encryptedPath))
        {
            return;
        }
        try
        {
            byte[] sourcebt = ShotPictureAESDncrypt(encryptedPath);
            File.WriteAllBytes(Copyname, sourcebt);
        }
        catch (Exception e)
        {
            Debug.LogFormat("得到本地原图信息解密生成图片临时存入异常{0}", e);
        }
    }
    /// <summary>
    /// 保存二维码之前得到渲染后的图片读取信息
    /// </summary>
    /// <param name="filerPicPath">渲染后的图片路径 </param>
    /// <param name="targetPath">渲染后保存的图像文件Aes加密后的路径，包括名字和focus以.tds结尾</param>
    /// <param name="call">回调函数</param>
    public static void GetPictureCacheBytes(string filerPicPath, string targetPath, Action<string> call)
    {
        if (!File.Exists(filerPicPath))
        {
            Debug.Log("请求服务返回图片为null  ：：" + filerPicPath);
            return;
        }
        try
        {
            //解决the GDI+ header for this file %t was corrupted.Details :%3 解决方法访问完图片文件就去释放图片占满的内存
            Image tmpImage = Image.FromFile(filerPicPath);
            // Image.FromFile throws for a file GDI+ cannot decode, so only files it can open reach
            // the callback.
            tmpImage.Dispose();
            byte[] sourcebt = File.ReadAllBytes(filerPicPath);
            // The callback gets the raw file bytes as Base64, the same form ShotPicAESEncrypts
            // expects as input.
            string result = Convert.ToBase64String(sourcebt);

            if (null != call)
                call(result);
        }
        catch (Exception e)
        {
            Debug.LogFormat("得到渲染后的图片读取信息加密存入本地异常{0}", e);
        }
    }
    /// <summary>
    /// 滤镜渲染后保存到本地
    /// </summary>
    /// <param name="str"></param>
    /// <param name="targetPath"></param>
    /// <param name="call"></param>
    public static void FilterStartCoroutine(MonoBehaviour mono, string str, string targetPath, Action call)
    {
        // An empty string returns before any file is touched, so the callback does not run.
        if (string.IsNullOrEmpty(str))
            return;
        //存入和建立新的图片
        ShotPicFilterAESEncrypts(str, targetPath, call);
    }
}
