/*
 * Static helpers for the local file system and for image files: existence checks, folder and file
 * creation, copying, deleting, and reading whole files into byte arrays. Image loading goes
 * through LoadImageByIO. It reads either the raw image bytes or, for encrypted captures, asks
 * QuickPictureAes to decrypt the file, then decodes the bytes into a Texture2D. Saving works the
 * other way: capture bytes are written as a ".jpg", or turned into Base64 text that
 * QuickPictureAes encrypts into a ".tds" file. loadPicture instead fetches an image through
 * Unity's WWW on a coroutine and hands a Sprite to a callback.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using UnityEngine.UI;
/// <summary>
/// 封装文件操作集合
/// </summary>
public class FileUtils
{
    #region API
    /// <summary>
    /// 创建文件夹
    /// </summary>
    /// <param name="folder">文件夹</param>
    public static bool CreateFolder(string folder)
    {
        // False means the folder was already there and nothing was done; true means this call
        // created it.
        if (Directory.Exists(folder))
        {
            Debug.Log("文件夹已存在");
            return false;
        }
        else
        {
            Directory.CreateDirectory(folder);
            return true;
        }

    }

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="file">文件路径</param>
    public static bool CreateFile(string file)
    {
        // False means a file already exists at that path and was left as it is; true means an
        // empty file was created.
        if (File.Exists(file))
        {
            Debug.Log("文件已存在");
            return false;
        }
        else
        {
            // File.Create returns an open FileStream, so it is disposed at once to release the
            // handle and leave an empty file that later writers can open.
            File.Create(file).Dispose();
            return true;
        }
    }

    /// <summary>
    /// 文件是否存在
    /// </summary>
    /// <param name="file">文件</param>
    public static bool IsFileExist(string file)
    {
        string key = "file://";
        if (file.Contains(key))
        {
            file = file.Replace(key, string.Empty);
        }
        return File.Exists(file);
    }

    /// <summary>
    /// 文件夹是否存在
    /// </summary>
    /// <param name="folder">文件夹</param>
    public static bool IsFolderExist(string folder)
    {
        return Directory.Exists(folder);
    }

    //制作拍照二维码界面 滤镜处理后保存，测试画廊内容是否存在此次拍照图片
    public static Texture2D LoadQuickFileImageByIO(string fileName, int width, int height)
    {
        // The name is joined to the capture folder. A name containing ".tds" anywhere is treated
        // as encrypted and decrypted through QuickPictureAes; any other name is read as plain
        // image bytes.
        string filePath = Constant.CATCHPATH_CAPTURE + fileName;
        if (filePath.Contains(".tds"))
        {
            return LoadImageByIO(filePath, width, height, true);
        }
        else
        {
            return LoadImageByIO(filePath, width, height, false);
        }
    }

    /// <summary>
    /// The path is used exactly as given, with no folder prefix, and the file is always read as an
    /// unencrypted image.
    /// </summary>
    public static Texture2D LoadCloth(string fileName, int width, int height)
    {
        return LoadImageByIO(fileName, width, height, false);

    }

    //抓拍测试画廊内容
    public static Texture2D LoadStoryEdiotrQuickFileImageByIO(string fileName, int width, int height)
    {
        // Same choice as LoadQuickFileImageByIO, but the name is joined to
        // Constant.CATCHPATH_CAPTUREALL instead of the capture folder.
        string filePath = Constant.CATCHPATH_CAPTUREALL + fileName;
        if (filePath.Contains(".tds"))
        {
            return LoadImageByIO(filePath, width, height, true);
        }
        else
        {
            return LoadImageByIO(filePath, width, height, false);
        }
    }

    /// <summary>
    /// 保存制作拍照二维码的图片 滤镜处理后保存
    /// width、height为原始图片大小。
    /// </summary>
    /// <param name="saveName">文件名</param>
    public static void SaveCaptureImage(Sprite sprite, string saveName, int width, int height, bool isShotAES)
    {
        // Only the sprite's rect is copied out of its texture, which can be a larger atlas.
        // GetPixels needs the source texture to be readable.
        Texture2D t = new Texture2D((int)sprite.rect.width, (int)sprite.rect.height, sprite.texture.format, false);
        t.SetPixels(sprite.texture.GetPixels((int)sprite.rect.xMin, (int)sprite.rect.yMin, (int)sprite.rect.width, (int)sprite.rect.height));
        t.Apply();

        // The temporary texture is destroyed right after JPG encoding, because only the bytes are
        // passed on.
        byte[] bytes = t.EncodeToJPG();
        UnityEngine.Object.Destroy(t);
        SaveCaptureImage(bytes, saveName, width, height, isShotAES);
    }

    /// <summary>
    ///  保存制作拍照二维码的图片 滤镜处理后保存
    ///  width、height为原始图片大小。
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="fileName"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static void SaveCaptureImage(byte[] bytes, string fileName, int width, int height, bool isShotAES)
    {
        // The encrypted branch turns the bytes into Base64 text, which QuickPictureAes encrypts
        // and writes to "<fileName>.tds". The other branch writes the raw bytes to
        // "<fileName>.jpg". Both write into Constant.CATCHPATH_CAPTURE.
        string filePath;
        //图像文件是否enc处理
        if (isShotAES)
        {
            //对二进制数据进行编码FromBase64CharArray
            string s = Convert.ToBase64String(bytes);//等价QuickPicture AES加密算法 StringUtils.AESEncrypt(s);
            filePath = Constant.CATCHPATH_CAPTURE + fileName + ".tds";
            //检查该文件夹是否存在
            if (!IsFolderExist(Constant.CATCHPATH_CAPTURE))
            {
                CreateFolder(Constant.CATCHPATH_CAPTURE);
            }
            QuickPictureAes.ShotPicAESEncrypts(s, filePath);
            Debug.Log("写入成功");
        }
        else
        {
            filePath = Constant.CATCHPATH_CAPTURE + fileName + ".jpg";
            // CreateDirectory does nothing if the folder already exists, so no existence check is
            // needed before it.
            Directory.CreateDirectory(Constant.CATCHPATH_CAPTURE);
            File.WriteAllBytes(filePath, bytes);
            Debug.Log("写入成功");
        }
    }


    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="filePath"></param>
    public static void SaveImage(byte[] bytes, string filePath, int width, int height, bool isShotAES)
    {
        //图像文件是否enc处理
        if (isShotAES)
        {
            //对二进制数据进行编码FromBase64CharArray
            string s = Convert.ToBase64String(bytes);//等价QuickPicture AES加密算法 StringUtils.AESEncrypt(s);

            // Unlike SaveCaptureImage, filePath is used exactly as given: no extension is added
            // and no folder is created, so the target directory must already exist.
            QuickPictureAes.ShotPicAESEncrypts(s, filePath);
            Debug.Log("写入成功");
        }
        else
        {
            File.WriteAllBytes(filePath, bytes);
            Debug.Log("写入成功");
        }
    }

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="filePath"></param>
    public static int SaveFile(byte[] buffer, string filePath)
    {
        // CreateFile makes the file if it is missing, and File.Create then opens it and truncates
        // it, so the buffer replaces any earlier content. The method returns 1 whenever it does
        // not throw.
        FileUtils.CreateFile(filePath);
        FileStream fs = File.Create(filePath);
        fs.Write(buffer, 0, buffer.Length);
        fs.Dispose();
        fs.Close();
        return 1;
    }

    /// <summary>
    /// 根据IO读取文件并转化为Texture2D
    /// </summary>
    /// <param name="filePath">图片所在路径</param>
    public static Texture2D LoadImageByIO(string filePath, int width, int height, bool isAes = false)
    {
        // A missing file is logged and gives null, so callers must handle a null texture. width
        // and height only set the first size; LoadImage resizes the texture to the decoded image.
        if (!IsFileExist(filePath))
        {
            Debug.LogFormat("文件不存在，请检查文件路径{0}", filePath);
            return null;
        }
        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, System.IO.SeekOrigin.Begin);
        if (!isAes)
        {
            // The buffer is sized to the whole file, so the entire image is read in one go before
            // the stream is released.
            byte[] bytes = new byte[fileStream.Length];//创建一个长度为fs.Length的字节数据。把文件流读入fs
                                                       //       将植入暑的现象据读取到指定的字节数组当中,并规定必须要从0开始读取
                                                       //.起始位置读取的字节数,将读取的字节数据写入到字节读取数组中去
            fileStream.Read(bytes, 0, (int)fileStream.Length);//读取所有主句
                                                              //释放文件读取流
            fileStream.Close();
            fileStream.Dispose();
            fileStream = null;
            //创建Texture    
            Texture2D texture = new Texture2D(width, height);
            ////将Jpg格式数据转换为一个文件
            texture.LoadImage(bytes);
            return texture;
        }
        else
        {
            // For encrypted files the stream opened above is only closed. QuickPictureAes reopens
            // the file by path and returns the decrypted image bytes.
            fileStream.Close();
            byte[] bytes = QuickPictureAes.ShotPictureAESDncrypt(filePath);
            //创建Texture    
            Texture2D texture = new Texture2D(width, height);
            texture.LoadImage(bytes);
            return texture;
        }
    }


    /// <summary>
    /// The coroutine runs on the given MonoBehaviour, because a static method has no component of
    /// its own to start it on.
    /// </summary>
    public static void loadPicture(MonoBehaviour mono, string absPath, Action<Sprite> callback)
    {
        mono.StartCoroutine(loadPicture(absPath, callback));
    }
    public static IEnumerator loadPicture(string absPath, Action<Sprite> callback)
    {
        // absPath is handed to WWW as a URL. On an error only the message is logged and callback
        // is not called, so a caller gets no signal that the load failed.
        WWW www = new WWW(absPath);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Sprite spr = ToolUtils.CreateSprite(www.texture);
            if (null != callback)
            {
                callback(spr);
            }
        }
        else
        {
            Debug.Log(www.error);
        }
    }

    /// <summary>
    /// 复制文件
    /// </summary>
    /// <param name="sourceFile">源文件全路径</param>
    /// <param name="destinationFile">目标文件全路径</param>
    public static bool CopyFile(string sourceFile, string destinationFile)
    {
        // An existing destination is left alone and reported as false. False is also returned when
        // the source file does not exist.
        if (IsFileExist(destinationFile))
        {
            return false;
        }
        FileInfo properties = new FileInfo(sourceFile);
        if (properties.Exists)
        {
            properties.CopyTo(destinationFile, true);
            return true;
        }
        return false;

    }

    /// <summary>
    /// 删除某个文件夹下的所有文件
    /// </summary>
    /// <param name="folderDir"></param>
    public static void DeleteFolder(string folderDir)
    {
        // Empties folderDir recursively but keeps folderDir itself. Each subfolder is emptied by
        // recursion first, because Directory.Delete here removes only empty directories.
        foreach (string file in Directory.GetFileSystemEntries(folderDir))
        {
            if (File.Exists(file))
            {
                FileInfo fi = new FileInfo(file);
                // Checking the attribute text for "ReadOnly" also matches combined flags such as
                // "ReadOnly, Archive". Those files are reset to Normal so File.Delete can remove
                // them.
                if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    fi.Attributes = FileAttributes.Normal;
                File.Delete(file);
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(file);
                if (di.GetFileSystemInfos().Length != 0)
                {
                    DeleteFolder(di.FullName);
                }
                Directory.Delete(file);
            }
        }
    }

    /// <summary>
    /// 可删除除安装文件的文件夹或图片
    /// </summary>
    /// <param name="filePath"></param>
    public static bool DelteFile(string filePath)
    {
        // A missing file gives false instead of an exception.
        if (!IsFileExist(filePath))
        {
            return false;
        }
        File.Delete(filePath);
        Debug.LogFormat("文件 {0} 删除成功", filePath);
        return true;
    }

    /// <summary>
    /// 将一个文件流转换为二进制数据
    /// </summary>
    /// <param name="filePath"></param>
    public static byte[] FileToBytes(string filePath)
    {
        // A missing file gives null. Otherwise the buffer is sized from the stream length and
        // filled with the file's bytes.
        if (!IsFileExist(filePath))
        {
            return null;
        }
        FileStream fs = File.OpenRead(filePath);
        int fileSize = (int)fs.Length;
        byte[] buffer = new byte[fileSize];
        fs.Read(buffer, 0, fileSize);
        fs.Dispose();
        fs.Close();
        return buffer;
    }
    #endregion
}
