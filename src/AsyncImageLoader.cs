/*
 * Caches UI images. A lazily created shared instance either forwards requests to a
 * RecursionImageLoader, or runs coroutines for the tasks held in the shared taskDic, which is
 * keyed by URL. Each coroutine fetches its image over the network or from a local cache file and
 * assigns it as a sprite. A lock-guarded counter capped at maxTask limits how many tasks run at
 * once, and loop starts idle tasks while slots are free. Every coroutine ends in deleteTask, which
 * removes the task, frees its slot and calls loop again, so finishing one task is what starts the
 * next. Cache files are named by appending the text of the URL's GetHashCode to cacheDir.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using MVCS;

public class AsyncImageLoader
{
    /// <summary>
    /// Cap on concurrently running tasks; with 1, addCurrentTaskCount succeeds only when no task
    /// holds a slot.
    /// </summary>
    protected static int maxTask = 1;


    public class ImageDownloadTask
    {

        public MonoBehaviour monoBehaviour;
        public string imgUrl;
        public Image image;
        /// <summary>
        /// Set true by the loading coroutines before their first yield; loop skips tasks already
        /// marked, so a running task is not started twice.
        /// </summary>
        public bool isLoading;    //是否正在下载
        /// <summary>
        /// Handle returned by StartCoroutine, kept so cancelTask can stop the load.
        /// </summary>
        public Coroutine coroutine;
        public Action callback ;
        public Action errCallback ;

        public ImageDownloadTask(MonoBehaviour mono, string url, Image img, Action callback, Action errCallback)
        {
            monoBehaviour = mono;
            imgUrl = url;
            image = img;
            isLoading = false;
            this.callback = callback;
            this.errCallback = errCallback;
        }


    }


    protected static string cacheDir;
    protected static AsyncImageLoader instance;
    protected static object _lock = new object();
    protected static object _lock2 = new object();
    /// <summary>
    /// Static and shared by every instance; the constructor clears it.
    /// </summary>
    protected static Dictionary<string, ImageDownloadTask> taskDic = new Dictionary<string, ImageDownloadTask>();

    /// <summary>
    /// Number of tasks holding a slot; changed only under _lock2 by addCurrentTaskCount and
    /// subCurrentTaskCount.
    /// </summary>
    protected int currentTaskCount;

    protected AsyncImageLoader()
    {
        cacheDir = Constant.CATCHPATH_CAPTURE;
        Directory.CreateDirectory(cacheDir);
        currentTaskCount = 0;
        taskDic.Clear();
    }

    public int getCurrentTaskCount()
    {
        return currentTaskCount;
    }


    /// <summary>
    /// Claims a slot. It returns -1 without changing anything once the count has reached maxTask,
    /// and otherwise returns the new count. With maxTask 1, a call at 0 returns 1, and a second
    /// call returns -1 until subCurrentTaskCount runs.
    /// </summary>
    public int addCurrentTaskCount()
    {
        lock (_lock2)
        {
            if (currentTaskCount >= maxTask)
            {
                return -1;
            }
            currentTaskCount = currentTaskCount + 1;
            return currentTaskCount;
        }

    }

    /// <summary>
    /// Releases a slot but never lets the count go below zero: a call at 0 returns 0 unchanged.
    /// </summary>
    public int subCurrentTaskCount()
    {
        lock (_lock2)
        {
            if (currentTaskCount - 1 >= 0)
            {
                currentTaskCount = currentTaskCount - 1;
            }
            return currentTaskCount;
        }
    }

    /// <summary>
    /// Double-checked locking: the unlocked test skips the lock once the instance exists, and the
    /// second test inside the lock stops two threads that both saw null from each creating one.
    /// </summary>
    public static AsyncImageLoader shareInstance()
    {
        if (instance == null)
        {
            lock (_lock)
            {
                if (instance == null)
                {
                    instance = new AsyncImageLoader();
                }
            }
        }
        return instance;
    }

    /// <summary>
    /// Takes the Image component from the GameObject and uses
    /// Singleton&lt;ControllerManager&gt;.Instance as the MonoBehaviour.
    /// </summary>
    public void LoadImageCached(string imgUrl, GameObject image, Action callback = null, Action errCallback = null)
    {
        loadImageCached(Singleton<ControllerManager>.Instance, imgUrl, image.GetComponent<Image>(), callback, errCallback);
    }


    private RecursionImageLoader imageLoader;

    /// <summary>
    /// Creates one RecursionImageLoader on first use and reuses it; requests sent this way go
    /// neither through taskDic nor through the slot counter.
    /// </summary>
    public void loadImageCached(MonoBehaviour monoBehaviour, string imgUrl, Image image, Action callback, Action errCallback)
    {
        if (imageLoader == null)
        {
            imageLoader = new RecursionImageLoader();
        }
        imageLoader.LoadFrom(imgUrl, image, callback, errCallback);
    }

    protected void loop()
    {
        if (taskDic.Count <= 0)
        {
            return;
        }
        // Iterates over a snapshot of the keys, because starting a task can reach deleteTask and
        // remove entries while this loop is running.
        List<string> keyList = new List<string>(taskDic.Keys);
        if (keyList.Count > 0)
        {
            foreach (string key in keyList)
            {
                ImageDownloadTask task = taskDic[key];
                if (task != null)
                {
                    if (task.isLoading)
                    {
                        continue;
                    }
                    // A task starts only if a slot was claimed; on -1 it waits for the next loop
                    // call.
                    if (addCurrentTaskCount() > 0)
                    {
                        doTask(task);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 执行下载任务
    /// </summary>
    /// <param name="task"></param>
    protected virtual void doTask(ImageDownloadTask task)
    {
        // Forces a full garbage collection before each task starts.
        GC.Collect();
        // A cache file under the URL's hash picks the source: absent means download, present means
        // read from disk. For a hash of 12345 the path is cacheDir followed by "12345".
        if (!File.Exists(cacheDir + task.imgUrl.GetHashCode()))
        {
            task.coroutine = Singleton<ControllerManager>.Instance.StartCoroutine(loadFromWWW(task, task.callback, task.errCallback));
        }
        else
        {
            task.coroutine = Singleton<ControllerManager>.Instance.StartCoroutine(LoadFromSD(task, task.callback, task.errCallback));
        }
    }


    /// <summary>
    /// 当下载结束时移除任务
    /// </summary>
    /// <param name="imgUrl"></param>
    protected void removeTask(string imgUrl)
    {

        // URLs with no task are ignored.
        if (taskDic.ContainsKey(imgUrl))
        {
            ImageDownloadTask task = taskDic[imgUrl];
            deleteTask(task);

        }
    }

    /// <summary>
    /// 取消下载任务
    /// </summary>
    /// <param name="task"></param>
    protected void cancelTask(ImageDownloadTask task)
    {
        // Stops the coroutine through the task's own monoBehaviour; a task that was never started
        // has no handle and is left alone.
        if (task.coroutine != null)
        {
            task.monoBehaviour.StopCoroutine(task.coroutine);
        }
    }

    /// <summary>
    /// Drops tasks whose Image is null or whose GameObject compares equal to null. Unity's
    /// overloaded equality also treats destroyed objects as null, so images destroyed with their UI
    /// are caught.
    /// </summary>
    public void checkLoadVisiable()
    {
        List<string> keyList = new List<string>(taskDic.Keys);
        if (keyList != null && keyList.Count > 0)
        {
            foreach (string imgUrl in keyList)
            {
                if (imgUrl != null)
                {
                    ImageDownloadTask task = taskDic[imgUrl];
                    if (task != null)
                    {
                        if (task.image != null)
                        {
                            if (task.image.gameObject == null)
                            {
                                cancelTask(task);
                                deleteTask(task);
                            }
                        }
                        else
                        {
                            cancelTask(task);
                            deleteTask(task);
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Every path that finishes a task ends here. Releasing the slot before calling loop is what
    /// lets the freed slot go to the next waiting task.
    /// </summary>
    protected void deleteTask(ImageDownloadTask task)
    {
        taskDic.Remove(task.imgUrl);
        subCurrentTaskCount();
        loop();
    }

    /// <summary>
    /// Removes every task through deleteTask, which releases a slot and runs loop once per task.
    /// </summary>
    public void clearTask()
    {
        List<string> keyList = new List<string>(taskDic.Keys);
        if (keyList.Count > 0)
        {
            foreach (string imgUrl in keyList)
            {
                ImageDownloadTask task = taskDic[imgUrl];
                deleteTask(task);
            }
        }

    }


    protected IEnumerator loadFromWWW(ImageDownloadTask task, Action callback, Action errCallback)
    {
        task.isLoading = true;
        // An empty URL skips straight to deleteTask, and neither callback runs.
        if (!string.IsNullOrEmpty(task.imgUrl))
        {
            WWW www = new WWW(task.imgUrl);
            yield return www ;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.url);
                Debug.Log(www.error);
                www.Dispose();
                if (errCallback != null)
                {
                    errCallback();
                }
            }
            else
            {
                if (task.image != null)
                {
                    Texture2D texture = www.texture;
                    // The sprite covers the whole texture, with its pivot at the centre (0.5,
                    // 0.5).
                    Sprite sp = Sprite.Create(texture, new UnityEngine.Rect(0, 0, texture.width, texture.height), new UnityEngine.Vector2(0.5f, 0.5f));
                    task.image.sprite = sp;
                    www.Dispose();
                    if (callback != null)
                    {

                        callback();

                    }

                    // PNG encoding and the cache write are handed to Loom.QueueOnMainThread after
                    // the callback has run.
                    Loom.QueueOnMainThread(() =>
                    {
                        var bytes = texture.EncodeToPNG();
                        File.WriteAllBytes(cacheDir + task.imgUrl.GetHashCode(), bytes);

                    });
                }
            }

        }
        // Runs on success and on failure alike, releasing the slot.
        deleteTask(task);
    }

    protected IEnumerator LoadFromSD(ImageDownloadTask task, Action callback, Action errCallback)
    {

        task.isLoading = true;
        Log("AsyncImageLoader LoadFromSD ---" + task.imgUrl);
        WWW www = null;
        // Uses the same path rule as doTask, so files written by loadFromWWW are found here.
        string path = cacheDir + task.imgUrl.GetHashCode();

        if (File.Exists(path))
        {
            Log("path exists " + path);
            path = path.Replace('/', '\\');
            www = new WWW("file:///" + path);
        }

        // If the file is gone by the time this runs, www stays null and this waits one frame. In
        // that case neither callback runs, and the task still reaches deleteTask.
        yield return www;

        if (www!=null && string.IsNullOrEmpty(www.error))
        {
            if (task.image != null)
            {
                Texture2D texture = www.texture;
                Sprite sp = Sprite.Create(texture, new UnityEngine.Rect(0, 0, texture.width, texture.height), new UnityEngine.Vector2(0.5f, 0.5f));
                Log("AsyncImageLoader height2 =  ---" + texture.height);
                task.image.sprite = sp;
                www.Dispose();

                if (callback != null)
                {
                    Debug.Log("aaa " + callback + " " + sp);
                    callback();
                }
            }


        }
        else 
        {
            if (www !=null)
            { 
                Debug.Log(www.error);
                if (errCallback != null)
                {
                    errCallback();
                }
            }
        }


        // As in loadFromWWW, this runs on every path and releases the slot.
        deleteTask(task);
    }

    /// <summary>
    /// 暂时不用
    /// </summary>
    /// <param name="task"></param>
    private IEnumerator loadFromUnityWebRequest(ImageDownloadTask task)
    {
        task.isLoading = true;
        Log("AsyncImageLoader loadFrom www---" + task.imgUrl);

        // Only yields one frame for a non-empty URL; it loads no image and never calls deleteTask.
        if (!string.IsNullOrEmpty(task.imgUrl))
        {
            yield return null;
        }
    }

    /// <summary>
    /// Discards its message, so the Log calls in this class print nothing; only the Debug.Log calls
    /// reach the console.
    /// </summary>
    private void Log(string msg)
    {

    }

}
