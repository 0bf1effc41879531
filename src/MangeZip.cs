/*
 * 所属模块:code   
 * 功能描述 : 压缩与解压缩处理工具
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Extracts a zip archive from disk into a directory over several frames. DecompressionZip copies
/// the archive into the target directory through WWW, and UnzipWithPath then streams its entries
/// out next to that copy.
/// </summary>
public class MangeZip : MonoBehaviour
{
    /// <summary>
    /// 需要压缩或者解压的总个数，用于计算进度条
    /// </summary>
    private int totalCount = 0;
    /// <summary>
    /// 已经压缩或者解压的个数
    /// </summary>
    private int doneCount = 0;

    /// <summary>
    /// These fields hold the arguments of the latest DecompressionZip call until StartUnZip reads
    /// them.
    /// </summary>
    private string sourcesPath = string.Empty;
    private string targetPath = string.Empty;

    private string filename = string.Empty;

    /// <summary>
    /// With a step of 1, extraction yields after every entry; a larger step yields after every
    /// that-many entries, counted on doneCount.
    /// </summary>
    private int indicatorStep = 1;
    
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 解压缩文件
    /// </summary>
    /// <param name="soures">原路径</param>
    /// <param name="target">目标路径</param>
    /// <param name="fileName">xx.zip</param>
    public void DecompressionZip(string soures, string target,string fileName)
    {
        sourcesPath = soures;
        targetPath = target;
        filename = fileName;
        StartCoroutine(StartUnZip());
    }

    IEnumerator StartUnZip()
    {
        // Kept before the yield, so a second call before this one finishes does not change where it writes.
        string targetPath = this.targetPath;
        string filename = this.filename;
        string uri = "file:///" + sourcesPath + "/" + filename;
        WWW www = new WWW(uri);
        Debug.Log("uri is:"+uri);
 
        yield return www;

        // On a load error, nothing is written or extracted.
        if(www.error !=null)
        {
            Debug.Log("loading is faile");
            yield break;
        }

        if(www.isDone)
        {
            Debug.Log("www is success");
        }

        if (!Directory.Exists(targetPath))
        {
            Directory.CreateDirectory(targetPath);
        }
        // The archive bytes are copied into the target directory under the same name, replacing
        // any file already there, and extraction runs on that copy.
        File.WriteAllBytes(targetPath + "/" + filename,www.bytes);
        StartCoroutine(UnzipWithPath(targetPath+"/"+filename));
    }
    /// <summary>
    /// 供外部调用时的方法
    /// </summary>
    public IEnumerator UnzipWithPath(string path)
    {
        Debug.Log("paht is:" + path);
        // Entries are extracted into the archive's own folder, so 'C:/out/a.zip' gives 'C:/out'. A
        // path with no '/' makes Substring throw, because LastIndexOf returns -1.
        string dirPath = path.Substring(0, path.LastIndexOf('/'));
        Debug.Log("dirpath is:"+dirPath);
        ZipEntry zip =null;
        //读取文件
        ZipInputStream zipInStream = null;

        using (zipInStream = new ZipInputStream(File.OpenRead(path)))
        {
            //读取压缩文件
            while((zip=zipInStream.GetNextEntry())!=null)
            {
                Debug.Log("name is:"+zip.Name +" zipStream "+zipInStream);
                UnzipFile(zip, zipInStream, dirPath);
                // doneCount is never reset here, so it keeps counting across every archive handled
                // by the same component.
                doneCount++;
                if (doneCount % indicatorStep == 0)
                {
                    // Yielding here spreads a large archive over several frames, and the input
                    // stream stays open across these waits.
                    yield return new WaitForEndOfFrame();
                }
            }
            try
            {
                zipInStream.Close();//关闭解压流      
            }catch(System.Exception e)
            {
                Debug.Log("UnZip Error");
                throw e;
            }
        }
        Debug.Log("解压完成：" + path);
    }
    /// <summary>
    /// 工具方法
    /// </summary>
    private static void UnzipFile(ZipEntry zip, ZipInputStream zipInStream, string dirPath)
    {
        try
        {
            if (!string.IsNullOrEmpty(zip.Name))
            {
                string fileName = dirPath;
                    fileName += "/" + zip.Name;

                // Both paths are made absolute, so an entry such as '../x.txt' resolves outside
                // dirPath and is skipped with a warning. The appended separator stops a sibling
                // folder such as 'C:/out2' from matching 'C:/out'.
                string basePath = Path.GetFullPath(dirPath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(fileName);
                if (!fullPath.StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase))
                {
                    Debug.LogWarning("Skip entry outside target directory: " + zip.Name);
                    return;
                }

                // Directory entries are those whose name ends in '/'; for them only the folder is
                // created.
                if (IsDirectory(fileName))
                {
                    Debug.Log("Create  file paht " + fileName);
                    if (!Directory.Exists(fileName))
                        Directory.CreateDirectory(fileName);
                }
                else
                {
                    FileStream fileStream = null;
                    //如果遇到同名的文件，则进行删除
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    // Parent folders are created here because a file entry can arrive before, or
                    // without, its directory entry.
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    using (fileStream = File.Create(fileName))
                    {
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            // Read returns only the bytes of the current entry and returns 0 at
                            // its end, so this loop copies exactly one entry in 2048-byte chunks.
                            size = zipInStream.Read(data, 0, data.Length);
                            if (size > 0)
                                fileStream.Write(data, 0, size);
                            else
                                break;
                        }
                        fileStream.Close();
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error::"+e.ToString());
            // The original exception is only logged; the caller receives a new exception with no
            // message, which ends the UnzipWithPath coroutine.
            throw new System.Exception();
        }
    }
    /// <summary>
    /// 是否是目录还是文件，path 是由 压缩的时候 写的时候规定的
    /// </summary>
    private static bool IsDirectory(string path)
    {
        // Callers always pass dirPath plus '/' plus a non-empty name, so the string is never empty
        // here.
        if (path[path.Length - 1] == '/')//如果以/结尾则为文件夹目录
        {
            return true;
        }
        return false;
    }
}
