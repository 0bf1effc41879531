/*
 * Downloads one HTTP file on a background thread, resuming from whatever part of the target file
 * is already on disk. Each DownLoad call resets the shared isStop, progress and isDone fields and
 * starts a new thread. On that thread, a HEAD request (GetLength) gives the total size, then a
 * ranged GET starting at the local file length appends the rest in 1024-byte chunks and updates
 * progress. Callers either poll progress and isDone or get the saved path through the callback,
 * which runs on the download thread rather than Unity's main thread. A second call on the same
 * instance overwrites the shared fields, so one instance tracks one download at a time.
 */
using System.Net;
using System.Threading;
using System.IO;
using UnityEngine;
using System;
using Tools;
/// <summary>
/// 下载方式
/// </summary>
public class HttpDownLoad
{
    /// <summary>
    /// 线程对象
    /// </summary>
    private Thread thread;

    /// <summary>
    /// 终止下载
    /// </summary>
    private bool isStop = false;

    /// <summary>
    /// 下载进度
    /// </summary>
    public float progress { get; private set; }

    /// <summary>
    /// 下载状态
    /// </summary>
    public bool isDone { get; private set; }

    /// <summary>
    /// 开始下载
    /// </summary>
    /// <param name="url">下载路径</param>
    /// <param name="savePath">下载保存路径</param>
    /// <param name="callBack">下载成功回掉函数</param>
    public void DownLoad(string url, string savePath, Action<string> callBack)
    {
        // A null saveName makes the other overload take the file name from the last '/' segment of
        // the url.
        DownLoad(url, savePath, null, callBack);
    }

    /// <summary>
    /// 开始下载
    /// </summary>
    /// <param name="url">下载路径</param>
    /// <param name="savePath">下载保存路径</param>
    /// <param name="callBack">下载成功回掉函数</param>
    public void DownLoad(string url, string savePath, string saveName, Action<string> callBack)
    {
        // State is reset before the thread starts so a poller never sees the previous download's
        // isDone or progress.
        isStop = false;
        progress = 0f;
        isDone = false;
        thread = new Thread(() =>
        {
            //目标文件夹是否存在
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            //获取文件名
            string fileName = saveName == null ? url.Split('/')[url.Split('/').Length - 1] : saveName;
            //获取文件保存路劲
            string filePath = savePath + "/" + fileName;
            // The file name is the text after the last '/', e.g. ".../res/a.zip" saves as savePath
            // + "/a.zip". Both streams start null so the finally block closes only the ones that
            // were opened.
            Stream fs = null;
            Stream responseStream = null;
            try
            {
                //创建本地文件写入流  
                fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
                // OpenOrCreate keeps existing bytes, so fs.Length is what an earlier attempt
                // already saved; it becomes the resume offset.
                long length = fs.Length;

                // ContentLength is -1 when the server sends no size. Then neither branch below
                // runs, progress stays 0 and completion is never reported.
                long totalLength = GetLength(url);

                //若未下载完成
                if (length < totalLength)
                {
                    //将下载指针移动到本地文件尾
                    fs.Seek(length, SeekOrigin.Begin);

                    //打开网络连接   
                    HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;

                    // Asks for bytes from length to the end, e.g. with 300 of 1000 bytes on disk
                    // it requests "bytes=300-" and writing continues at offset 300.
                    req.AddRange((int)length);

                    //获得响应流  
                    responseStream = req.GetResponse().GetResponseStream();
                    byte[] bArr = new byte[1024];
                    int size = responseStream.Read(bArr, 0, bArr.Length);

                    while (size > 0)
                    {
                        if (isStop)
                        {
                            break;
                        }

                        fs.Write(bArr, 0, size);//写入文件
                        length += size;//补充length
                        // Progress is measured against the HEAD size, e.g. 300 bytes on disk plus
                        // 700 downloaded out of 1000 gives exactly 1.
                        progress = (float)length / totalLength;
                        size = responseStream.Read(bArr, 0, bArr.Length);
                    }
                }
                else if (totalLength >= 0)
                {
                    // A local file at least as long as the remote size counts as complete without
                    // any GET.
                    progress = 1f;
                }
            }
            catch (Exception e)
            {
                // File, HEAD and GET errors are only logged, and the thread ends without any
                // failure signal to the caller.
                Debug.Log("下载失败:" + e);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            // isDone and the callback fire only when progress is exactly 1. After Close breaks the
            // loop, a request or read fails, or the HEAD response gives no size (-1), nothing is
            // reported, and the partial file stays on disk to resume from later.
            if (progress == 1f)
            {
                Debug.Log("下载完毕");
                isDone = true;
                if (null != callBack)
                {
                    callBack(filePath);
                }
            }
        });
        // A background thread lets the process exit without waiting for a download that has not
        // finished.
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 开始下载
    /// </summary>
    /// <param name="url">下载路径</param>
    /// <param name="savePath">下载保存路径</param>
    /// <param name="callBack">下载成功回掉函数</param>
    public void DownLoad<F>(string url, string savePath, F bean, Action<string, F> callBack)
    {
        // Same flow as the other overload, except the name always comes from the URL and the
        // caller's bean is handed back with the path.
        progress = 0f;
        isDone = false;
        isStop = false; thread = new Thread(() =>
        {
            //目标文件夹是否存在
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            //获取文件名
            string fileName = url.Split('/')[url.Split('/').Length - 1];
            //获取文件保存路劲
            string filePath = savePath + "/" + fileName;
            Stream fs = null;
            Stream responseStream = null;
            try
            {
                //创建本地文件写入流  
                fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
                long length = fs.Length;

                long totalLength = GetLength(url);

                //若未下载完成
                if (length < totalLength)
                {
                    //将下载指针移动到本地文件尾
                    fs.Seek(length, SeekOrigin.Begin);

                    //打开网络连接   
                    HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;

                    req.AddRange((int)length);

                    //获得响应流  
                    responseStream = req.GetResponse().GetResponseStream();
                    byte[] bArr = new byte[1024];
                    int size = responseStream.Read(bArr, 0, bArr.Length);

                    while (size > 0)
                    {
                        if (isStop)
                        {
                            break;
                        }

                        fs.Write(bArr, 0, size);//写入文件
                        length += size;//补充length
                        progress = (float)length / totalLength;
                        size = responseStream.Read(bArr, 0, bArr.Length);
                    }
                }
                else if (totalLength >= 0)
                {
                    progress = 1f;
                }
            }
            catch (Exception e)
            {
                Debug.Log("下载失败:" + e);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            // The same completion rule applies: the callback runs only when progress reached
            // exactly 1.
            if (progress == 1f)
            {
                Debug.Log("下载完毕");
                isDone = true;
                if (null != callBack)
                {
                    callBack(filePath, bean);
                }
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 获取下载文件的大小
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private long GetLength(string url)
    {
        // HEAD fetches only the headers. The response is disposed by the using block, and network
        // errors reach the catch of the calling thread.
        HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
        //获取服务器端的响应内容
        req.Method = "HEAD";
        using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
        {
            return res.ContentLength;
        }
    }

    /// <summary>
    /// 关闭线程
    /// </summary>
    public void Close()
    {
        // Only sets the flag that the running loop reads before each chunk; the thread is neither
        // joined nor aborted, so a read already in progress finishes first.
        isStop = true;
    }
    /// <summary>
    /// 解压
    /// </summary>
    public class UnZip : Zipper.UnzipCallback
    {
        /// <summary>
        /// Set true whenever the unzip callback reports it has finished, whatever _result was, so
        /// it marks completion, not success.
        /// </summary>
        public bool isZip;

        public override void OnFinished(bool _result)
        {
            isZip = true;
        }
    }
}
