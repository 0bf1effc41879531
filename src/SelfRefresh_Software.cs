/*
 * Runs the self-update step at startup. It kills other instances of the application's process,
 * fetches the machine's IP, and when an update-check response reaches GetSelfRefresh, either shows
 * the update prompt or loads the Main scene. Accepting the prompt downloads the package with
 * HttpDownLoad and extracts it with a bundled 7-Zip into the versions cache folder. It then moves
 * a new key file into place, starts the updater executable, kills the first process with the
 * application's name and raises a quit flag. FixedUpdate reads isProgress, mIsInstalling and the
 * downloader's progress each step to refresh the bar and text, and performs the quit on the main
 * thread.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using LitJson;
using Manager;
using Tools;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Thread = System.Threading.Thread;
using UnityEngine.UI;

public class SelfRefresh_Software : MonoBehaviour {
    private GameObject mCanvasGo;
    private string exeName;
    SelfRefresh_UI mSelfRefreshUI;
    bool isProgress;
    bool mIsInstalling;
    string mZipPath;
    string mIP;
    HttpDownLoad mHttp;
    StoresManager network;
    string version;
    public string Version {
        get {
            return version;
        }
    }

    bool isQuit = false;
    private void Awake() {
        network = GameObject.Find("loginMvcs/Stores").GetComponent<StoresManager>();
        // Every process with the application's name whose Id differs from the current process is
        // killed, so only this instance keeps running.
        Process[] processlist = Process.GetProcessesByName("分镜大师");
        for (int j = 0; j < processlist.Length; j++) {
            if (processlist[j].Id != Process.GetCurrentProcess().Id) {
                processlist[j].Kill();
            }
        }
    }

    // Use this for initialization
    void Start() {
        mSelfRefreshUI = GameObject.Find("SelfRefresh_UI").GetComponent<SelfRefresh_UI>();
        mCanvasGo = GameObject.Find("Canvas");
        mHttp = new HttpDownLoad();
        // Both the prompt and the progress display start hidden.
        mSelfRefreshUI.SetSelfRefreshUI(false);

        // The cache folder must exist before a download or extraction writes into it.
        if (!Directory.Exists(Constant.CATCHPATH_VERSIONS)) {
            Directory.CreateDirectory(Constant.CATCHPATH_VERSIONS);
        }
        // The IP arrives asynchronously. Until it does, mIP is null and GetData(int) returns null.
        StartCoroutine( GetIP());
    }

    void FixedUpdate() {
        // While downloading, progress 0.4567 shows as "45.67%" after the download text; otherwise
        // the extracting text is shown. mIsInstalling is checked afterwards, so its installing
        // text wins when it is set.
        if (isProgress) {
            mSelfRefreshUI.scrollbar.size = mHttp.progress;
            mSelfRefreshUI.schedule.text = "资源下载中" + (mHttp.progress * 100).ToString("0.00") + "%";
        } else {
            mSelfRefreshUI.scrollbar.size = mHttp.progress;
            mSelfRefreshUI.schedule.text = "解压中，请稍后！";
        }
        if (mIsInstalling) {

            mSelfRefreshUI.scrollbar.size = mHttp.progress;
            mSelfRefreshUI.schedule.text = "安装中，请稍后！";
        }

        // The flag is reset before quitting so the quit runs once. GameManager.IsQuit is set
        // before Application.Quit is called.
        if (isQuit) {
            
            isQuit = false;
            MonoSingleton<GameManager>.Instance.IsQuit = true;
            Application.Quit();
        }
    }

    public void WithVersion() {
       // Statistics are sent only when a non-empty token is set, with type 1.
       if(!string.IsNullOrEmpty( Constant.NETWORK_TOKEN)) {
            network.Statistics(GetData(1), null);
        }
    }

    IEnumerator GetIP() {
        WWW www = new WWW(InterfaceConstant.GetIP());
        yield return www;
        mIP = www.text;
    }

    public string GetData(int type) {
        string s = null;
        // The result is a JSON object with keys ip and type, or null while the IP is still
        // unknown.
        if (mIP != null) {
            JsonData jd = new JsonData();
            jd["ip"] = mIP;
            jd["type"] = type;
            s = jd.ToJson();
        }

        return s;
    }

    /// <summary>
    /// Reads the key file line by line, keeping only the last line, and decrypts it with
    /// Tools.EncryptionAES.AESDecrypts. The version is taken from the text after the last colon up
    /// to the first closing brace: decrypted text ending in ":12}" gives version "12". The full
    /// decrypted text is returned.
    /// </summary>
    string GetData() {
        StreamReader sr = new StreamReader(Constant.CATCHPATH_SECRETKEY, System.Text.Encoding.UTF8);
        string line;
        string lastLine = null;
        while ((line = sr.ReadLine()) != null) {
            lastLine = line;
        }
        sr.Dispose();
        sr.Close();

        string temp = Tools.EncryptionAES.AESDecrypts(lastLine, "dataSecretKey", string.Empty);

        string data = temp.Split(':')[temp.Split(':').Length - 1];
        version = data.Split('}')[0];
        return temp;
    }

    void GetSelfRefresh(string data) {
        Debug.Log(data);
        JsonData jd = JsonMapper.ToObject(data);
        // The data field is decoded with the response's seqId through ToolsCommon.DecodeData, and
        // the result is parsed as JSON a second time.
        string datas = ToolsCommon.DecodeData(jd["data"].ToString(), jd["seqId"].ToString(), true);
        JsonData jds = JsonMapper.ToObject(datas);
        Debug.Log(datas);
        Debug.Log(jds["hasNew"].ToString());
        // hasNew must parse as an int; 1 shows the update prompt and any other value goes straight
        // to the Main scene.
        if (jd["seqId"] != null && int.Parse(jds["hasNew"].ToString()) == 1) {
            int vn = int.Parse(jds["newVersion"]["versionNum"].ToString());
            string vt = jds["newVersion"]["versionText"].ToString();
            string pkgName = jds["newVersion"]["pkgName"].ToString();
            string downloadUrl = jds["newVersion"]["downloadUrl"].ToString();
            string info = jds["newVersion"]["info"].ToString();

            // exeName is the last path segment of the URL, so "a/b/pkg.zip" gives "pkg.zip".
            exeName = downloadUrl.Split('/')[downloadUrl.Split('/').Length - 1];

            SetRefreshPanel(vt, info, downloadUrl);
            mSelfRefreshUI.refreshPanel.gameObject.SetActive(true);
        } else {
            mSelfRefreshUI.SetSelfRefreshUI(false);
            SceneManager.Instance.ReadyLoadScene("Main", null);
        }

    }

    /// <summary>
    /// AddListener appends, so every call adds another pair of handlers to the same two buttons.
    /// </summary>
    void SetRefreshPanel(string version, string info, string url) {
        mSelfRefreshUI.versions.text = "有新版本 " + version + " ,是否更新？";
        mSelfRefreshUI.peculiarity.text = info;
        mSelfRefreshUI.yesButton.onClick.AddListener(delegate () {
            // isProgress is set before the download starts so FixedUpdate shows the percentage.
            // OnDownloaded receives the downloaded file's path.
            isProgress = true;
            mSelfRefreshUI.refreshPanel.gameObject.SetActive(false);
            mSelfRefreshUI.SetSchedule(true);
            mHttp.DownLoad(url, Constant.CATCHPATH_VERSIONS, OnDownloaded);
            Debug.Log(url);
        });
        mSelfRefreshUI.noButton.onClick.AddListener(delegate () {
            mSelfRefreshUI.SetSelfRefreshUI(false);
            Debug.Log("nihao");
            // GameObject.Find skips inactive objects, so the inactive mainCanvas is reached
            // through Transform.Find under loginMvcs/View.
            GameObject.Find("loginMvcs/View").transform.Find("mainCanvas").gameObject.SetActive(true);
            SceneManager.Instance.ReadyLoadScene("Main", null);
        });
    }

    /// <summary>
    /// Starts the given executable, then kills the first process with the application's name if one
    /// exists.
    /// </summary>
    void Download(string exePath) {
        Debug.Log("下载完毕" + exePath);
        Process[] processlist = Process.GetProcessesByName("分镜大师");
        Process.Start(exePath);
        if (processlist.Length >= 1) {
            processlist[0].Kill();
        }
    }

    void OnDownloaded(string exePath) {
        Debug.Log(exePath);
        // Clearing isProgress switches the progress text to the extracting message.
        isProgress = false;
        mZipPath = Constant.CATCHPATH_VERSIONS;
        ExtractZip(exePath, Uncompress);
    }

    /// <summary>
    /// mIsInstalling is set first so the progress text changes to the installing message.
    /// </summary>
    void Uncompress() {
        mIsInstalling = true;//异步加载值
        // The old key file is deleted before the extracted one is moved in, because File.Move
        // throws if the destination exists.
        if (File.Exists(Constant.CATCHPATH_SECRETKEY)) {
            File.Delete(Constant.CATCHPATH_SECRETKEY);
        }

        if (File.Exists(Constant.CATCHPATH_VERSIONS + "SecretKey.ds")) {
            File.Move(Constant.CATCHPATH_VERSIONS + "SecretKey.ds", Constant.CATCHPATH_SECRETKEY);
        }

        // Thread.Sleep blocks whichever thread runs this callback for two seconds before the
        // updater is started.
        Thread.Sleep(2000);

        Process[] processlist = Process.GetProcessesByName("分镜大师");
        
        Process.Start(Constant.CATCHPATH_VERSIONS + "/" + "update.exe");
        if (processlist.Length >= 1) {
            processlist[0].Kill();
        }

        // Only raises the flag; FixedUpdate performs the quit.
        isQuit = true;
    }

    /// <summary>
    /// Run as a coroutine, this calls action after time seconds of scaled time and skips a null
    /// action.
    /// </summary>
    IEnumerator DelayedTime(float time,System.Action action) {
        yield return new WaitForSeconds(time);
        if (action != null)
            action();
    }

    void ExtractZip(string zipPath, System.Action action) {
        Debug.Log("开始解压");
        FileInfo zipFile = new FileInfo(zipPath);
        // If the zip is missing, the method returns without calling action, so the install step
        // never starts.
        if (!zipFile.Exists) {
            return;
        }
        //解压(整个文件，包括zip格式的文件和所有子文件都会被解压出来)
        using (Process proc = new Process()) {
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            proc.StartInfo.FileName = Constant.CATCHPATH_VERSIONS + "/" + "7-Zip/7z.exe";
            // These are 7-Zip switches: x extracts with full paths, -y answers yes to prompts,
            // -aos skips files that already exist, and -o sets the output to the zip's own folder.
            proc.StartInfo.Arguments = " x -y -aos \"" + zipPath + "\" -o\"" + zipFile.DirectoryName + "\"";
            IsExe();
            Debug.Log(proc.StartInfo.FileName + proc.StartInfo.Arguments);
            proc.Start();
            IsExe();
            // WaitForExit blocks until extraction ends, so action runs only after the files are on
            // disk.
            proc.WaitForExit();
            proc.Close();
            if (action != null)
                action();
        }
    }

    /// <summary>
    /// Logs whether any process named 7z is running; ExtractZip calls it before and after starting
    /// the extractor.
    /// </summary>
    void IsExe() {
        Process[] processlist = Process.GetProcessesByName("7z");
        if (processlist.Length < 1) {
            Debug.Log("未开启！");
        } else {
            Debug.Log("已开启！");
        }
    }

    // Update is called once per frame
    void Update() {


    }
}
