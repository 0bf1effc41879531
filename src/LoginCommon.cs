/*
 * Runs the client's login screen. It switches between the login, register and forgot-password
 * panels, checks user input, sends JSON requests through controller.stores and decodes each
 * response with ToolsCommon.DecodeData before acting on its "status" field. After an account login
 * or a WeChat QR-code login succeeds, the token goes into Constant and the user profile is
 * fetched. WithVersion then asks whether a newer build exists; if the user accepts, the build is
 * downloaded and either launched directly (.exe) or extracted with 7z and handed to update.exe,
 * after which UpdateScrollbar quits the application. mIP must be filled by GetIP before
 * GetData(int) returns a payload, mUrl and loginCanvas are set by GetSelfRefresh before
 * BtnRefeshOn may run, and isProgress, mIsInstalling and isQuit are flags that UpdateScrollbar
 * reads each time it is polled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;
using MVCS;
using System.Diagnostics;
using System.Threading;
using Debug = UnityEngine.Debug;

public class LoginCommon
{
    /// <summary>
    /// Shared ControllerManager singleton; every request, coroutine and view lookup in this class
    /// goes through it.
    /// </summary>
    public ControllerManager controller;

    /// <summary>
    /// Session id returned by the statistics request. GetData(1) sends it back, so a type-1 payload
    /// only carries a real id after RequestStatistics has succeeded.
    /// </summary>
    public int startid;
    /// <summary>
    /// Public IP text returned by GetIP. It is null until that coroutine finishes, and while it is
    /// null GetData(int) returns null.
    /// </summary>
    private string mIP;
    /// <summary>
    /// Last '/'-separated segment of the download URL, for example "a/b/c.zip" gives "c.zip".
    /// </summary>
    private string exeName;
    /// <summary>
    /// versionText of the newest build reported by GetSelfRefresh, exposed through Version; null
    /// until an update is reported.
    /// </summary>
    private string version;
    /// <summary>
    /// True from BtnRefeshOn until OnDownloaded runs; it picks between the download percentage text
    /// and the extraction text in UpdateScrollbar.
    /// </summary>
    private bool isProgress;
    private string mZipPath;
    /// <summary>
    /// Set by Uncompress; while true, UpdateScrollbar shows the installing text over whatever the
    /// other branch wrote.
    /// </summary>
    private bool mIsInstalling;
    /// <summary>
    /// Set at the end of Uncompress. UpdateScrollbar consumes it once and quits, so the quit
    /// happens on the next poll rather than inside the extraction callback.
    /// </summary>
    private bool isQuit;
    /// <summary>
    /// Download URL taken from the last GetSelfRefresh that reported hasNew == 1. BtnRefeshOn
    /// downloads from it, so it must not be pressed before an update was reported.
    /// </summary>
    private string mUrl;

    /// <summary>
    /// Maps each panel enum to its GameObject; this class never fills it. ShowUIPanel needs the
    /// Register and Forget keys to be present, because it reads them with the indexer.
    /// </summary>
    [HideInInspector]
    public Dictionary<EnumController.LoginPanel, GameObject> loginPanel = new Dictionary<EnumController.LoginPanel, GameObject>();
    /// <summary>
    /// Cached in GetSelfRefresh; BtnRefeshOn, BtnRefeshOff and SetRefreshPanel use it, so they
    /// depend on a version check having answered first.
    /// </summary>
    private LoginCanvas loginCanvas;
    /// <summary>
    /// Stop flag for WeChat polling: false while waiting for a scan, true after a status-200 reply
    /// or after QuitWechatLogin.
    /// </summary>
    private bool isLogin;
    /// <summary>
    /// Number of resends RequestStatistics has made after an undecodable reply; reset to zero in
    /// GetUserInfo.
    /// </summary>
    private int statisticsRetries;

    public LoginCommon()
    {
        controller = Singleton<ControllerManager>.Instance;
    }

    public string Version
    {
        get { return version; }
    }


    /// <summary>
    /// 切换面板显示
    /// </summary>
    public void ShowUIPanel(EnumController.LoginPanel panelType, ref GameObject mCurrentUIPanel)
    {
        // Panel types missing from loginPanel are ignored. Asking for the panel already shown
        // changes nothing, so its inputs are not cleared.
        if (loginPanel.ContainsKey(panelType))
        {
            GameObject targetUIPanel = loginPanel[panelType];
            if (mCurrentUIPanel != targetUIPanel)
            {
                // The old panel is hidden before the ref parameter is reassigned, because the
                // reassignment also changes the caller's current-panel reference.
                mCurrentUIPanel.Hide();
                mCurrentUIPanel = targetUIPanel;

                // Entering the register or forgot panel clears all four of its fields, so text
                // from an earlier attempt does not carry over.
                if (mCurrentUIPanel == loginPanel[EnumController.LoginPanel.Register])
                {
                    controller.view.loginCanvas.mRegisterInputAccount.text = string.Empty;
                    controller.view.loginCanvas.mRegisterInputPassword.text = string.Empty;
                    controller.view.loginCanvas.mRegisterInputPasswordTwo.text = string.Empty;
                    controller.view.loginCanvas.mRegisterInputVerificationCode.text = string.Empty;
                }
                else if (mCurrentUIPanel == loginPanel[EnumController.LoginPanel.Forget])
                {
                    controller.view.loginCanvas.mForgetAccount.text = string.Empty;
                    controller.view.loginCanvas.mForgetPassword.text = string.Empty;
                    controller.view.loginCanvas.mForgetPasswordTwo.text = string.Empty;
                    controller.view.loginCanvas.mForgetVerification.text = string.Empty;
                }
                mCurrentUIPanel.Show();
            }
        }
    }

    /// <summary>
    /// 登录按钮
    /// </summary>
    public void OnLoginClick(bool isRemberPassword, string userName, string password)
    {
        // Empty-field errors are only logged, not shown in the UI, and no request is sent.
        if (string.IsNullOrEmpty(userName))
        {
            Debug.Log("账号不能为空");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            Debug.Log("密码不能为空");
            return;
        }

        // Login only sends the request. The credentials are saved by the next line right away,
        // whatever the server answers.
        Login(userName, password);

        StoresManager.SaveLoginData(isRemberPassword, userName, password);
    }

    /// <summary>
    /// 点击切换底部按钮
    /// </summary>
    /// <param name="panel">Panel.</param>
    public void OnPanelClick(EnumController.LoginPanel panel)
    {
        // Exactly the matching panel ends up active and every other one inactive. Unlike
        // ShowUIPanel, this neither tracks the current panel nor clears any fields.
        foreach (var item in loginPanel)
        {
            if (item.Key != panel)
            {
                item.Value.SetActive(false);
            }
            else
            {
                item.Value.SetActive(true);
            }
        }
    }

    public void OnLoginPanelClick(EnumController.LoginPanel panelType, ref GameObject mCurrentUIPanel)
    {
        ShowUIPanel(panelType, ref mCurrentUIPanel);
    }


    #region 登录

    private void Login(string account, string password)
    {
        // The password is hashed by StringUtils.EncryptionByMD5 before sending, so the body is
        // {"phone": account, "pwd": hash} and the plain password never leaves this method.
        string md5Pwd = StringUtils.EncryptionByMD5(password);

        JsonData data = new JsonData();
        data["phone"] = account;
        data["pwd"] = md5Pwd;
        string dataJson = data.ToJson();

        Debug.Log("用户登录");
        // GetTokenCallback handles the login reply and GetUserInfo receives the profile; when each
        // one runs is decided by stores.Login.
        controller.stores.Login(dataJson, GetTokenCallback, GetUserInfo);
    }
    private void GetTokenCallback(string data)
    {
        // A null reply is dropped silently, with no hint shown to the user.
        if (data == null)
        {
            return;
        }
        JsonData recv = JsonMapper.ToObject(data);
        if (StringUtils.CheckContains(recv, "data"))
        {
            // Every reply wraps its payload as "data" plus "seqId", and both go to DecodeData.
            // This call passes false as the third argument, while every other call in this class
            // passes true.
            string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), false);

            Debug.Log(json);
            if (!string.IsNullOrEmpty(json))
            {
                JsonData dataObj = JsonMapper.ToObject(json);

                if (StringUtils.CheckContains(dataObj, "status"))
                {
                    int status = JsonUtils.GetInt(dataObj["status"]);
                    // Status 1 means success. Any other status shows the server's "info" text, if
                    // the reply has one.
                    if (status != 1)
                    {
                        if (StringUtils.CheckContains(dataObj, "info"))
                        {
                            string errorDesc = dataObj["info"].ToString();

                            controller.view.hintCanvas.ErrorTextShow(errorDesc);
                        }
                    }
                    else
                    {
                        if (StringUtils.CheckContains(dataObj, "id"))
                        {
                            long userId = JsonUtils.GetLong(dataObj["id"]);
                        }
                        if (StringUtils.CheckContains(dataObj, "token"))
                        {
                            // The global token is set here. WithVersion later refuses to run while
                            // it is empty.
                            Constant.NETWORK_TOKEN = dataObj["token"].ToString();

                            Debug.Log("获取token 回调11：：已获取");
                        }
                        // Coupons are requested only after a status-1 login reply.
                        GetCoupon();
                    }
                }
            }
        }
    }



    private void GetCoupon()
    {
        // Decodes the coupon reply and stores "coupon" as a string in Constant.Coupons. If
        // decoding yields null or empty, Coupons keeps its previous value.
        controller.stores.Coupon((coupon) =>
        {
            Debug.Log("获取优惠卷：" + coupon);
            JsonData recv = JsonMapper.ToObject(coupon);
            string data = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            if (!string.IsNullOrEmpty(data))
            {
                JsonData dataObj = JsonMapper.ToObject(data);
                if (dataObj["coupon"].ToString() != null)
                {
                    Constant.Coupons = dataObj["coupon"].ToString();
                }
            }
        });


    }

    public void SetValue(string name, int a)
    {
    }

    /// <summary>
    /// Builds a UserBean from the raw reply and passes its VIP data to the personal view even when
    /// the status is not 1. Only status 1 goes on to set the name and id, run the version check,
    /// call TypeInit and start the IP-then-statistics chain.
    /// </summary>
    private void GetUserInfo(string data)
    {
        Debug.Log("GetUserInfo：：" + data);
        Constant.USER_BEAN = new UserBean(data);
        controller.view.personal.SetVip(Constant.USER_BEAN.userData);
        if (Constant.USER_BEAN.Status == 1)
        {
            Constant.USER_NAME = Constant.USER_BEAN.userData.NickName;
            Constant.USER_ID = Constant.USER_BEAN.userData.Id;
            WithVersion();

            controller.mode.TypeInit();
            // The statistics payload needs mIP, so RequestStatistics only runs inside GetIP's
            // completion action, after the IP has been stored.
            controller.StartCoroutine(GetIP(() =>
            {
                RequestStatistics();
                statisticsRetries = 0;
            }));
        }
    }

    /// <summary>
    /// Sends GetData(0), which is {"ip": mIP, "type": 0}. When the reply cannot be decoded it
    /// resends while the counter is below 10, so there can be one request plus up to ten resends. A
    /// decoded reply that contains "startID" sets startid.
    /// </summary>
    private void RequestStatistics()
    {
        controller.stores.Statistics(GetData(0), (start) =>
        {
            JsonData recv = JsonMapper.ToObject(start);

            string session = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            if (session == null)
            {
                if (statisticsRetries < 10)
                {
                    statisticsRetries++;
                    RequestStatistics();
                }
            }
            else
            {
                JsonData dataobj = JsonMapper.ToObject(session);

                if (StringUtils.CheckContains(dataobj, "startID"))
                {
                    startid = int.Parse(dataobj["startID"].ToString());
                }
            }
        });
    }

    /// <summary>
    /// Waits for the IP request, stores the response body in mIP, then invokes the action, so the
    /// action always sees mIP already set.
    /// </summary>
    IEnumerator GetIP(Action action)
    {
        WWW www = new WWW(InterfaceConstant.GetIP());
        yield return www;
        mIP = www.text;

        if (action != null)
        {
            action();
        }
    }


    /// <summary>
    ///第一次获取版本刷新
    /// </summary>
    public void WithVersion()
    {
        // Skipped when no token is stored. With a token, it sends the os, package and version
        // payload, and GetSelfRefresh handles the reply.
        if (!string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
        {
            Debug.Log("网络也没问题啦");
            controller.stores.SelfRefresh(GetData(), GetSelfRefresh);
        }
    }

    //获取统计的数据
    public string GetData(int type)
    {
        string data = null;
        if (mIP != null)
        {
            JsonData dataObj = new JsonData();
            dataObj["ip"] = mIP;
            dataObj["type"] = type;
            if (type == 1)
            {
                dataObj["startID"] = startid;
            }
            data = dataObj.ToJson();
        }

        return data;
    }

    /// <summary>
    /// Builds the version-check body from VersionMgr: os, package name and numeric version code. As
    /// a side effect it stores the version name in PublicAttribute.userVersion, and it returns an
    /// empty string if building the JSON throws.
    /// </summary>
    private string GetData()
    {
        string os = VersionMgr.Instance.getOS();
        string pkgName = VersionMgr.Instance.getPkgName();
        int version = VersionMgr.Instance.getVersionCode();

        PublicAttribute.userVersion = VersionMgr.Instance.getVersionName();

        try
        {
            JsonData dataObj = new JsonData();
            dataObj["os"] = os;
            dataObj["pkgName"] = pkgName;
            dataObj["version"] = version;
            string data = dataObj.ToJson();
            Debug.Log(data);
            return data;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("parse json error...");
        }

        return string.Empty;
    }

    /// <summary>
    /// Handles the version-check reply. hasNew == 1 opens the update panel with the progress bar
    /// hidden until the user accepts. Otherwise the update UI is closed and the flow moves on to
    /// the notice panel and news. An undecodable reply leaves the UI unchanged.
    /// </summary>
    private void GetSelfRefresh(string data)
    {
        loginCanvas = controller.view.loginCanvas;
        Debug.Log(data);
        JsonData recv = JsonMapper.ToObject(data);
        string recvdata = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
        if (!string.IsNullOrEmpty(recvdata))
        {
            JsonData dataObj = JsonMapper.ToObject(recvdata);
            Debug.Log(recvdata);

            // hasNew must parse as the integer 1 to count as an update; any other number goes to
            // the no-update branch.
            if (recv["seqId"] != null && int.Parse(dataObj["hasNew"].ToString()) == 1)
            {
                int versionNum = int.Parse(dataObj["newVersion"]["versionNum"].ToString());
                string versionText = dataObj["newVersion"]["versionText"].ToString();
                string pkgName = dataObj["newVersion"]["pkgName"].ToString();
                string downUrl = dataObj["newVersion"]["downloadUrl"].ToString();
                string msg = dataObj["newVersion"]["info"].ToString();
                version = versionText;
                // The file name is whatever follows the last '/' in downloadUrl.
                exeName = downUrl.Split('/')[downUrl.Split('/').Length - 1];
                mUrl = downUrl;
                SetWindow();
                loginCanvas.SetUpdateRefeshWindon(true);
                loginCanvas.SetUpdatePanel(true);
                loginCanvas.SetUpdateScrollbar(false);

                SetRefreshPanel(versionText, msg, downUrl);
            }
            else
            {
                SetWindow();
                loginCanvas.SetSelfRefreshUI(false);
                controller.view.hintCanvas.NoticePanel();
                controller.personalCenter.GetNews((list) => { }, -1);
            }
        }
    }


    public void SetWindow()
    {
        // Switches to windowed mode at the current display resolution (fullscreen argument false).
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, false);
    }

    private void SetRefreshPanel(string version, string info, string url)
    {
        loginCanvas.SetUpdateVersions(version, info);
    }

    /// <summary>
    /// Accepting the update shows the progress bar, marks the download as in progress and saves the
    /// file into CATCHPATH_VERSIONS; OnDownloaded receives the local path.
    /// </summary>
    public void BtnRefeshOn()
    {
        loginCanvas.SetUpdateRefeshWindon(true);
        loginCanvas.SetUpdateScrollbar(true);
        isProgress = true;
        Debug.Log("mUrl" + mUrl + "         Constant.CATCHPATH_VERSIONS" + Constant.CATCHPATH_VERSIONS + "            ");
        controller.mHttp.DownLoad(mUrl, Constant.CATCHPATH_VERSIONS, OnDownloaded);

    }

    /// <summary>
    /// Declining the update takes the same route as the no-update branch of GetSelfRefresh: close
    /// the update UI, show the notice panel, fetch news.
    /// </summary>
    public void BtnRefeshOff()
    {
        loginCanvas.SetSelfRefreshUI(false);
        controller.view.hintCanvas.NoticePanel();
        controller.personalCenter.GetNews((list) => { }, -1);
    }

    /// <summary>
    /// Meant to be polled repeatedly while the update panel is visible. The texts take precedence
    /// in this order: the installing text overrides both download and extraction texts, and a
    /// pending quit is carried out after the texts are written.
    /// </summary>
    public void UpdateScrollbar(GameObject mUpdateScrollbar, GameObject mUpdateSchedule)
    {
        if (isProgress)
        {
            Debug.Log((controller.mHttp.progress * 100).ToString());
            mUpdateScrollbar.GetComponent<Scrollbar>().size = controller.mHttp.progress;
            // A progress of 0.4567 is displayed as "45.67%", because the value is multiplied by
            // 100 and formatted with two decimals.
            mUpdateSchedule.GetComponent<Text>().text = "资源下载中 " + (controller.mHttp.progress * 100).ToString("0.00") + "%";
        }
        else
        {
            mUpdateScrollbar.GetComponent<Scrollbar>().size = controller.mHttp.progress;
            mUpdateSchedule.GetComponent<Text>().text = "解压中，请稍后！";
        }

        if (mIsInstalling)
        {
            mUpdateScrollbar.GetComponent<Scrollbar>().size = controller.mHttp.progress;
            mUpdateSchedule.GetComponent<Text>().text = "安装中，请稍后！";
        }
        if (isQuit)
        {
            isQuit = false;
            Application.Quit();
        }
    }

    /// <summary>
    /// The part after the last '.' decides the route. For example, "x/setup.exe" gives "exe" and is
    /// launched directly; any other extension is treated as an archive and extracted, with
    /// Uncompress as the completion step.
    /// </summary>
    private void OnDownloaded(string exePath)
    {
        Debug.Log(exePath);
        isProgress = false;
        mZipPath = Constant.CATCHPATH_VERSIONS;
        if (exePath.Split('.')[exePath.Split('.').Length - 1] == "exe")
        {
            Download(exePath);
        }
        else
        {
            ExtractZip(exePath, Uncompress);
        }
    }

    /// <summary>
    /// The running processes with the fixed name are collected before the installer starts, so only
    /// an instance that existed beforehand is killed (the first one found).
    /// </summary>
    private void Download(string exePath)
    {
        Debug.Log("下载完毕" + exePath);
        Process[] myProcess = Process.GetProcessesByName("分镜大师");
        Process.Start(exePath);
        if (myProcess.Length >= 1)
        {
            myProcess[0].Kill();
        }
    }

    /// <summary>
    /// Returns silently if the archive does not exist. If 7z.exe is not present under
    /// CATCHPATH_VERSIONS, nothing is extracted and Uncompress never runs, so the update stops at
    /// the extraction text.
    /// </summary>
    private void ExtractZip(string zipPath, Action action)
    {
        FileInfo uncompressPath = new FileInfo(zipPath);
        if (!uncompressPath.Exists)
        {
            return;
        }

        //用System.Diagonstice.Process来执行解压命令
        Process pro = new Process();
        pro.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        string workDir = uncompressPath.DirectoryName;

        // 7z arguments: x extracts with full paths, -y answers every prompt with yes, -aoa
        // overwrites existing files. The working directory is the archive's folder, so the files
        // land next to it.
        string comStr = "x -y -aoa \"" + zipPath + "\"";

        //添加参数
        pro.StartInfo.Arguments = comStr;

        string exefil = Constant.CATCHPATH_VERSIONS + @"/7-Zip/7z.exe";
        if (File.Exists(exefil))
        {
            bool succeedCamp;
            succeedCamp = ExecuteProgram(Path.GetFullPath(exefil), workDir, comStr, action);
            Debug.Log(succeedCamp);
        }
    }

    /// <summary>
    /// Blocks the calling thread until the tool exits: first a wait of up to 10 seconds, then an
    /// unbounded wait. The action runs only after a normal exit. Any exception is logged and
    /// returns false without calling the action; otherwise the result is true whatever the exit
    /// code.
    /// </summary>
    public bool ExecuteProgram(string exeFilename, string workDir, string args, Action action)
    {
        Process process = new Process();

        process.StartInfo.FileName = exeFilename;
        process.StartInfo.WorkingDirectory = workDir;
        process.StartInfo.Arguments = args;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

        bool ifsuccess = true;
        try
        {
            process.Start();
            if (process != null)
            {
                process.WaitForExit(10000);
            }
            else
            {
                return false;
            }
            process.WaitForExit();
            process.Close();
            Debug.Log("解压完毕！");
            if (action != null)
            {
                action();
            }
        }
        catch (Exception e)
        {
            Debug.Log("Error: " + e.ToString());
            return false;
        }
        return ifsuccess;
    }

    /// <summary>
    ///  设置程序最小化
    /// </summary>
    private void MiniMizeAppication(string proceName)
    {
        Process[] myProcess = Process.GetProcessesByName(proceName);
        if (myProcess != null)
        {
        }
    }



    /// <summary>
    /// Install step after extraction. An extracted SecretKey.ds replaces the file at
    /// CATCHPATH_SECRETKEY; the old file is deleted first because File.Move throws when the
    /// destination exists. If the extraction produced no SecretKey.ds, the old key file is deleted
    /// and not replaced.
    /// </summary>
    private void Uncompress()
    {
        mIsInstalling = true;
        if (File.Exists(Constant.CATCHPATH_SECRETKEY))
        {
            File.Delete(Constant.CATCHPATH_SECRETKEY);
        }

        if (File.Exists(Constant.CATCHPATH_VERSIONS + "SecretKey.ds"))
        {
            File.Move(Constant.CATCHPATH_VERSIONS + "SecretKey.ds", Constant.CATCHPATH_SECRETKEY);
        }
        // Blocks the calling thread for two seconds before the updater is launched.
        Thread.Sleep(2000);



        // update.exe from the versions folder is started, then the first pre-existing process with
        // the fixed name is killed, and isQuit is set so UpdateScrollbar ends this application.
        Process[] myProcess = Process.GetProcessesByName("分镜大师");
        Process.Start(Constant.CATCHPATH_VERSIONS + "/update.exe");
        if (myProcess.Length >= 1)
        {
            myProcess[0].Kill();
        }
        isQuit = true;

    }

    /// <summary>
    /// Only logs whether any process is found under the name "7z.exe"; nothing else depends on it.
    /// </summary>
    private void IsExe()
    {
        Process[] myProcess = Process.GetProcessesByName("7z.exe");
        if (myProcess.Length < 1)
        {
            Debug.Log("未开启！");
        }
        else
        {
            Debug.Log("已开启！");
        }
    }

    #endregion


    #region 注册


    /// <summary>
    /// 注册页面跳转
    /// </summary>
    /// <param name="mCurrentUIPanel">M current user interface panel.</param>
    public void OnRegisterClick(EnumController.LoginPanel panelType, ref GameObject mCurrentUIPanel)
    {
        ShowUIPanel(panelType, ref mCurrentUIPanel);
    }

    /// <summary>
    /// 注册信息处理
    /// </summary>
    public void OnRegisterClick(InputField input_Password, InputField input_PasswordTwo, Text ResponsibilityText, InputField input_Account, InputField input_MsgCode, InputField input_coupon)
    {
        // The || short-circuits, so the password-mismatch message only appears once account, code
        // and password have all passed CheckRegister.
        if (!CheckRegister(input_Account.text, input_Password.text, input_MsgCode.text) || !PasswordTwo(input_Password, input_PasswordTwo, ResponsibilityText))
        {
            Debug.Log("注册信息校验未通过");
            return;
        }
        Register(input_Account.text, input_Password.text, input_MsgCode.text, input_coupon.text);
    }



    /// <summary>
    /// Sends phone, hashed password, code and coupon. A failure status shows the server's info,
    /// status 1 calls RegisterSuccess, and an undecodable reply is ignored.
    /// </summary>
    public void Register(string phone, string pwd, string code, string coupon)
    {
        controller.stores.Register(GetUserData(phone, pwd, code, coupon), (data) =>
        {
            Debug.Log(data);
            JsonData recv = JsonMapper.ToObject(data);

            string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            Debug.Log(json);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }

            JsonData dataObj = JsonMapper.ToObject(json);
            int status = JsonUtils.GetInt(dataObj["status"]);

            if (status != 1)
            {
                string errorDesc = dataObj["info"].ToString();

                controller.view.hintCanvas.ErrorTextShow(errorDesc);
            }
            else
            {
                Debug.Log("nihao");
                RegisterSuccess(phone, pwd);
            }
        });

    }

    /// <summary>
    /// Switches back to the login panel through controller.login and pre-fills it with the phone
    /// and the plain password the user typed.
    /// </summary>
    public void RegisterSuccess(string phone, string pwd)
    {
        controller.view.hintCanvas.ErrorTextShow("注册成功");
        controller.login.OnLoginPanelClick(EnumController.LoginPanel.login, ref controller.view.loginCanvas.mCurrentUIPanel);
        controller.view.loginCanvas.mLoginInputUserName.text = phone;
        controller.view.loginCanvas.mLoginInputPassword.text = pwd;
    }

    /// <summary>
    /// The account is checked first. Then Limit applies the daily cap: true means the cap is
    /// reached and no code is sent. Assigning set_phonenum only changes the local copy, because
    /// strings are passed by value.
    /// </summary>
    public void OnRegisterGetMsgCodeClick(Text txt_CountDownTimer, Button btn_MsgCode, InputField input_Account, string set_phonenum, int useNum, List<int> Allmytxt, StreamWriter writer, StreamReader reader)
    {
        if (!CheckGetMsgCode(input_Account.text))
        {
            controller.view.hintCanvas.ErrorTextShow("请输入账号");
            return;
        }
        set_phonenum = input_Account.text;
        if (Limit(set_phonenum, useNum, Allmytxt, writer, reader))
        {
            Debug.Log("返回true");
            return;
        }

        controller.StartCoroutine(RegisterTimer(txt_CountDownTimer, btn_MsgCode, input_Account));

    }

    /// <summary>
    /// Sends a code request with type 800 at once, then disables the button. The loop decrements
    /// first, so the label shows "59秒" down to "0秒", one second apart, and after the last wait the
    /// button and its label are restored, about 60 seconds in all.
    /// </summary>
    public IEnumerator RegisterTimer(Text txt_CountDownTimer, Button btn_MsgCode, InputField input_Account)
    {

        int timer = 60;
        GetMsgCode(input_Account.text, 800);
        btn_MsgCode.interactable = false;
        while (timer > 0)
        {
            timer--;
            txt_CountDownTimer.text = timer.ToString() + "秒";
            yield return new WaitForSeconds(1);
            if (timer == 0)
            {
                btn_MsgCode.interactable = true;
                txt_CountDownTimer.text = "获取验证码";
            }
        }


    }


    /// <summary>
    /// Daily cap on registration code requests, kept in num.txt under Application.dataPath plus the
    /// PlayerPrefs keys "FileTime" (a day-of-month number) and "i" (the count). A new day empties
    /// the file; each allowed request appends one line and the line count becomes the new count.
    /// </summary>
    private bool Limit(string set_phonenum, int useNum, List<int> Allmytxt, StreamWriter writer, StreamReader reader)
    {
        if (PlayerPrefs.HasKey(set_phonenum))
        {
        }
        PlayerPrefs.SetString(set_phonenum, set_phonenum);

        DateTime dt = DateTime.Now;

        DateTimeOffset dt2 = DateTimeOffset.Now;
        // Only the day of the month is taken from the current time and compared with FileTime.
        string set_time = dt.Day.ToString();
        string path = Application.dataPath + "/num.txt";
        FileInfo file = new FileInfo(path);
        if (!file.Exists)
        {
            FileStream fs = file.Create();
            fs.Close();
            file.CreationTimeUtc = dt2.UtcDateTime;
            Debug.Log("第一次创建" + file.CreationTimeUtc);

            // With the invariant culture the date is written month first, so element 1 after
            // splitting on '/' is the day of the month; it becomes FileTime.
            string createTimeStr = file.CreationTime.ToString(CultureInfo.InvariantCulture);
            string[] CreateTimeArry = createTimeStr.Split('/');
            Debug.Log(CreateTimeArry[1]);
            PlayerPrefs.SetInt("FileTime", Convert.ToInt32(CreateTimeArry[1]));
            PlayerPrefs.SetInt("i", 0);
        }

        try
        {
            Debug.Log("现在时间" + Convert.ToInt32(set_time) + "创建时间" + PlayerPrefs.GetInt("FileTime"));
        }
        catch (Exception)
        {
            
        }

        //如果现在的时间不是注册的时间--》注册时间改为当前时间   把文件清除掉
        if (Convert.ToInt32(set_time) != PlayerPrefs.GetInt("FileTime"))
        {
            Debug.Log("刷新");
            FileStream fx = File.Open(path, FileMode.Open, FileAccess.Write);
            //私有数据区清除
            fx.Seek(0, SeekOrigin.Begin);
            fx.SetLength(0);
            fx.Close();
            PlayerPrefs.SetInt("i", 0);
            PlayerPrefs.SetInt("FileTime", Convert.ToInt32(set_time));
        }
        //一天只能够发三次     //私有数据

        if (PlayerPrefs.GetInt("FileTime") == Convert.ToInt32(set_time))
        {
            Debug.Log("执行");


            //一天只能够发三次     //私有数据
            if (PlayerPrefs.GetInt("i") > 2)
            {
                Debug.Log("次数已达上限");
                controller.view.hintCanvas.ErrorTextShow("次数已达上限，请明天再来！", 2f);
                return true;
            }


            // One line is appended, then the lines are counted. For example, a third allowed
            // request leaves 3 lines, so "i" becomes 3 and the hint says 3 - 3 = 0 left; the next
            // call is refused by the check above.
            WriteIntoTxt(useNum, path, file, writer);
            ReadOutTxt(path, Allmytxt, reader);


            Allmytxt.Sort();
            PlayerPrefs.SetInt("i", Allmytxt[Allmytxt.Count - 1]);
            useNum += 1;

            int lastTime = 3 - Allmytxt[Allmytxt.Count - 1];
            controller.view.hintCanvas.ErrorTextShow("今天还剩下" + lastTime + "次注册机会", 2f);
            Debug.Log(PlayerPrefs.GetInt("i"));
            return false;
        }
        return false;
    }


    /// <summary>
    /// Opens the file for appending, or creates it if it does not exist, writes message as one line
    /// and closes it. The writer parameter is only a local slot. It also rewrites FileTime from the
    /// day of the file's LastAccessTime, split the same way as in Limit.
    /// </summary>
    public void WriteIntoTxt(int message, string filename, FileInfo file, StreamWriter writer)
    {

        if (!file.Exists)
        {
            writer = file.CreateText();
        }
        else
        {

            writer = file.AppendText();
        }

        writer.WriteLine(message);
        writer.Flush();
        writer.Dispose();
        writer.Close();


        string createTimeStr = file.LastAccessTime.ToString(CultureInfo.InvariantCulture);
        string[] CreateTimeArry = createTimeStr.Split('/');
        Debug.Log(CreateTimeArry[1]);
        PlayerPrefs.SetInt("FileTime", Convert.ToInt32(CreateTimeArry[1]));

    }

    /// <summary>
    /// Clears the list and adds one element: the file's line count. That is why Limit reads the
    /// last element as the count. The reader parameter is only a local slot.
    /// </summary>
    public void ReadOutTxt(string filename, List<int> Allmytxt, StreamReader reader)
    {
        Allmytxt.Clear();
        reader = new StreamReader(filename, System.Text.Encoding.UTF8);
        string str;
        int i = 0;
        while ((str = reader.ReadLine()) != null)
        {

            i = i + 1;

        }

        Allmytxt.Add(i);
        Debug.Log(i);
        reader.Dispose();
        reader.Close();
    }
    public void Responsibility(bool isOn, Button mRegisterImg_Register)
    {
    }

    /// <summary>
    /// Only shows a two-second hint when the agreement toggle is off; it does not block
    /// registration by itself.
    /// </summary>
    public void RegisterImg_Register(Toggle mRegisterToggle_Responsibility, Text ResponsibilityText)
    {
        if (!mRegisterToggle_Responsibility.isOn)
        {
            ResponsibilityText.text = "请勾选同意上方用户注册协议";
            ResponsibilityText.color = Color.white;
            ResponsibilityText.gameObject.SetActive(true);
            ToolsCommon.DelayedTime(2f, () =>
            {
                ResponsibilityText.gameObject.SetActive(false);
            }
            );
        }
    }

    #endregion
    /// <summary>
    /// 密码验证
    /// </summary>
    /// <param name="input_Password"></param>
    /// <param name="input_PasswordTwo"></param>
    /// <param name="ResponsibilityText"></param>
    /// <returns></returns>
    public bool PasswordTwo(InputField input_Password, InputField input_PasswordTwo, Text ResponsibilityText)
    {
        // Exact, case-sensitive string comparison of the two fields; a mismatch shows a hint and
        // returns false.
        if (input_Password.text != input_PasswordTwo.text)
        {
            controller.view.hintCanvas.ErrorTextShow("输入的两次密码不一致,请确认后再输入");
            return false;
        }
        else
        {
            return true;
        }

    }

    #region 获取验证码
    /// <summary>
    /// 获取验证码
    /// </summary>

    public void GetMsgCode(string phone, int type)
    {
        // Sends {"phone", "type"}; the callers in this class pass 800 (register) and 801 (reset).
        // Only failures reach the user; a successful reply is just logged.
        JsonData data = new JsonData();
        data["phone"] = phone;
        data["type"] = type;
        controller.stores.GetMsgCode(data.ToJson(), (response) =>
        {
            JsonData recv = JsonMapper.ToObject(response);

            string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            Debug.Log(json);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            JsonData dataObj = JsonMapper.ToObject(json);
            int status = JsonUtils.GetInt(dataObj["status"]);

            if (status != 1)
            {
                string errorDesc = dataObj["info"].ToString();
                Debug.Log(errorDesc + "             errorDesc");
                controller.view.hintCanvas.ErrorTextShow(errorDesc);
            }


        });
    }
    /// <summary>
    /// 验证注册信息
    /// </summary>
    /// <param name="account"></param>
    /// <param name="password"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    public bool CheckRegister(string account, string password, string code)
    {
        // Checks run in order (account format, non-empty code, password rule), and only the first
        // failure is shown. The password-reset flow reuses the same checks.
        CheckResult accountResult = StringUtils.CheckAccount(account);
        if (!accountResult.isSuccess)
        {
            controller.view.hintCanvas.ErrorTextShow(accountResult.info);
            return false;
        }
        if (string.IsNullOrEmpty(code))
        {
            controller.view.hintCanvas.ErrorTextShow("验证码不能为空");
            return false;
        }

        accountResult = StringUtils.CheckPassword(password);
        if (!accountResult.isSuccess)
        {
            controller.view.hintCanvas.ErrorTextShow(accountResult.info);
            return false;
        }
        return true;
    }

    #endregion
    #region 忘记密码

    /// <param name="intervalStream">Interval stream.</param>
    /// <param name="timeStream">Time stream.</param>
    /// <param name="btn_GetMsgCode">Btn get message code.</param>
    /// <param name="txt_CountDownTimer">Text count down timer.</param>
    public void ResetGetMsgCode(IDisposable intervalStream, IDisposable timeStream, Button btn_GetMsgCode, Text txt_CountDownTimer)
    {
        // Disposes whichever subscriptions are non-null and puts the code button back to its idle
        // state.
        if (intervalStream != null) intervalStream.Dispose();
        if (timeStream != null) timeStream.Dispose();
        btn_GetMsgCode.interactable = true;
        txt_CountDownTimer.text = "获取验证码";
    }

    /// <summary>
    /// 忘记密码跳转
    /// </summary>
    /// <param name="mCurrentUIPanel"></param>
    public void OnForgetPasswordClick(EnumController.LoginPanel panelType, ref GameObject mCurrentUIPanel)
    {
        ShowUIPanel(panelType, ref mCurrentUIPanel);
    }


    /// <summary>
    /// 重置密码
    /// </summary>
    /// <param name="input_Account"></param>
    /// <param name="input_Password"></param>
    /// <param name="input_MsgCode"></param>
    public void OnResetPwdClick(InputField input_Account, InputField input_Password, InputField input_PasswordTwo, InputField input_MsgCode, Text ResponsibilityText)
    {
        // Same validation as registration. The coupon is passed as null, because reset requests
        // carry none.
        if (!CheckRegister(input_Account.text, input_Password.text, input_MsgCode.text) || !PasswordTwo(input_Password, input_PasswordTwo, ResponsibilityText))
        {
            return;
        }
        OnForgetPasswordResetPwd(input_Account.text, input_Password.text, input_MsgCode.text, null);
    }


    public void OnForgetPasswordResetPwd(string phone, string pwd, string code, string coupon)
    {
        // Any non-1 status shows the fixed "验证码错误" text instead of the server's info; status 1
        // calls ResetPwdSuccess.
        controller.stores.ResetPwd(GetUserData(phone, pwd, code, coupon), (data) =>
        {
            JsonData recv = JsonMapper.ToObject(data);

            string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            JsonData dataObj = JsonMapper.ToObject(json);
            int status = JsonUtils.GetInt(dataObj["status"]);

            if (status != 1)
            {
                int errorCode = JsonUtils.GetInt(dataObj["errorCode"]);
                controller.view.hintCanvas.ErrorTextShow("验证码错误");
            }
            else
            {
                ResetPwdSuccess(phone, pwd);
            }
        });
    }

    public void ResetPwdSuccess(string phone, string pwd)
    {
        controller.view.hintCanvas.ErrorTextShow("重置密码成功");
        controller.login.OnLoginPanelClick(EnumController.LoginPanel.login, ref controller.view.loginCanvas.mCurrentUIPanel);

        controller.view.loginCanvas.mLoginInputUserName.text = phone;
        controller.view.loginCanvas.mLoginInputPassword.text = pwd;
    }

    /// <summary>
    /// Unlike the registration path, this one has no daily cap.
    /// </summary>
    public void OnGetMsgCodeClick(Text txt_CountDownTimer, Button btn_MsgCode, InputField input_Account)
    {
        if (!CheckGetMsgCode(input_Account.text))
        {
            controller.view.hintCanvas.ErrorTextShow("请输入账号");
            return;
        }
        controller.StartCoroutine(ResetTimer(txt_CountDownTimer, btn_MsgCode, input_Account));

    }

    /// <summary>
    /// Same 60-second countdown as RegisterTimer, but the code request uses type 801.
    /// </summary>
    public IEnumerator ResetTimer(Text txt_CountDownTimer, Button btn_MsgCode, InputField input_Account)
    {

        int timer = 60;
        GetMsgCode(input_Account.text, 801);
        btn_MsgCode.interactable = false;
        while (timer > 0)
        {
            timer--;
            txt_CountDownTimer.text = timer.ToString() + "秒";
            yield return new WaitForSeconds(1);
            if (timer == 0)
            {
                btn_MsgCode.interactable = true;
                txt_CountDownTimer.text = "获取验证码";
            }
        }


    }

    /// <summary>
    /// 检验账号
    /// </summary>
    /// <param name="accountStr"></param>
    /// <returns></returns>
    public bool CheckGetMsgCode(string accountStr)
    {
        // Shows the failure info as a hint and returns the check result, so callers only need to
        // return on false.
        CheckResult result = StringUtils.CheckAccount(accountStr);
        if (!result.isSuccess)
        {
            controller.view.hintCanvas.ErrorTextShow(result.info);
        }
        return result.isSuccess;
    }


    #endregion
    #region 公共数据
    /// <summary>
    /// Shared body for registration and reset: {"phone", "pwd": MD5 of pwd, "code", "coupon"}.
    /// </summary>
    private string GetUserData(string phone, string pwd, string code, string coupon)
    {
        string md5Pwd = StringUtils.EncryptionByMD5(pwd);

        JsonData data = new JsonData();
        data["phone"] = phone;
        data["pwd"] = md5Pwd;
        data["code"] = code;
        data["coupon"] = coupon;
        return data.ToJson();
    }

    #endregion
    #region 登录Panel的保留 交替切换 和 数据显示
    /// <summary>
    /// 保留密码和账号
    /// </summary>
    /// <param name="data"></param>
    public void SetLoginData(LoginData data, Toggle toggle_RemberPasword, InputField input_Phone, InputField input_Password)
    {
        // The toggle always mirrors the saved flag. The fields are only filled when remembering is
        // on; otherwise they keep their current text.
        toggle_RemberPasword.isOn = data.isRemberPassword;
        if (data.isRemberPassword)
        {
            input_Phone.text = data.account;
            input_Password.text = data.password;
        }
    }

    /// <summary>
    /// 登录面板 回车 password 一键输入
    /// </summary>
    public void LoginPanelTab(InputField mLoginInputUserName, InputField mLoginInputPassword)
    {

        // Moves focus between the two fields; if neither field has focus, nothing happens.
        if (mLoginInputUserName.isFocused)
        {
            mLoginInputPassword.ActivateInputField();
        }
        else if (mLoginInputPassword.isFocused)
        {
            mLoginInputUserName.ActivateInputField();
        }
    }

    /// <summary>
    /// 注册面板 回车 password 一键输入
    /// </summary>
    public void RegisterPanelTab(InputField mRegisterInputAccount, InputField mRegisterInputVerificationCode, InputField mRegisterInputPassword, InputField mRegisterInputPasswordTwo)
    {
        // Focus cycles account → code → password → confirm. Any other state, including the confirm
        // field or no field having focus, goes back to the account field.
        if (mRegisterInputAccount.isFocused)
        {
            mRegisterInputVerificationCode.ActivateInputField();
        }
        else if (mRegisterInputVerificationCode.isFocused)
        {
            mRegisterInputPassword.ActivateInputField();
        }
        else if (mRegisterInputPassword.isFocused)
        {
            mRegisterInputPasswordTwo.ActivateInputField();
        }
        else
        {
            mRegisterInputAccount.ActivateInputField();
        }
    }

    /// <summary>
    /// 修改密码面板 回车 password 一键输入
    /// </summary>
    /// 
    public void ForgetPasswordPanelTab(InputField mForgetAccount, InputField mForgetVerification, InputField mForgetPassword, InputField mForgetPasswordTwo)
    {
        // Same cycle as the register panel, over the forgot-password fields.
        if (mForgetAccount.isFocused)
        {
            mForgetVerification.ActivateInputField();
        }
        else if (mForgetVerification.isFocused)
        {
            mForgetPassword.ActivateInputField();
        }
        else if (mForgetPassword.isFocused)
        {
            mForgetPasswordTwo.ActivateInputField();
        }
        else
        {
            mForgetAccount.ActivateInputField();
        }

    }
    #endregion


    #region 微信登录  

    /// <summary>
    /// 获取微信二维码
    /// </summary>
    /// <param name="wechat">二维码gameobject</param>
    public void WechatCode(GameObject wechat)
    {
        // A missing or destroyed target object stops any polling. Otherwise isLogin is cleared and
        // a QR code is requested. On status 1 the image is loaded into the object and polling
        // starts.
        if (!wechat)
        {
            controller.login.QuitWechatLogin();
            return;
        }
        isLogin = false;
        controller.stores.GetWechatCode((data) =>
        {
            JsonData recv = JsonMapper.ToObject(data);

            string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            JsonData dataObj = JsonMapper.ToObject(json);
            int status = JsonUtils.GetInt(dataObj["status"]);

            if (status == 1)
            {
                string qrcode = dataObj["qrcode"].ToString();
                string qrcodeUrl = dataObj["qrcodeUrl"].ToString();

                AsyncImageLoader.shareInstance().LoadImageCached(qrcodeUrl, wechat, null, null);
                // qrcode is inserted without quotes, so the body is valid JSON only when the
                // server value is a number or already quoted.
                GetWechatLogin("{\"qrcode\":" + qrcode + "}");
            }
            else
            {
            }

        });
    }

    /// <summary>
    /// Waits in 3-second steps until isLogin becomes true, and does nothing else.
    /// </summary>
    IEnumerator WechatLogin(string qrcode)
    {
        do
        {
            yield return new WaitForSeconds(3f);

        } while (!isLogin);
    }

    /// <summary>
    /// Schedules a single poll three seconds later. The poll is skipped if isLogin is true by then,
    /// which is how QuitWechatLogin and a successful login end the loop.
    /// </summary>
    private void GetWechatLogin(string qrcode)
    {
        ToolsCommon.DelayedTime(3, () => { if (!isLogin) WechatLogins(qrcode); });
    }

    /// <summary>
    /// 退出微信登陆
    /// </summary>
    public void QuitWechatLogin()
    {
        isLogin = true;
    }

    /// <summary>
    /// One scan-status poll. An empty reply or status -1 schedules another poll. Status 200 stores
    /// the token and then fetches coupons, the user info, the message list and token verification.
    /// Any other status clears isLogin and polls again. The msg of every decoded reply is shown as
    /// a hint, and a reply that decodes to null ends the polling.
    /// </summary>
    private void WechatLogins(string qrcode)
    {

        try
        {
            controller.stores.GetWeChatLoginStatus(qrcode, (dataJson) =>
            {
                if (string.IsNullOrEmpty(dataJson))
                {
                    GetWechatLogin(qrcode);
                    return;
                }
                JsonData recv = JsonMapper.ToObject(dataJson);

                string json = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
                if (json != null)
                {
                    JsonData data = JsonMapper.ToObject(json);
                    string m = data["msg"].ToString();
                    int status = int.Parse(data["status"].ToString());
                    if (status == 200)
                    {

                        isLogin = true;
                        Constant.NETWORK_TOKEN = data["token"].ToString();
                        Debug.Log("微信登录：已获取token");
                        GetCoupon();
                        if (!string.IsNullOrEmpty(Constant.NETWORK_TOKEN))
                        {
                            controller.stores.GetUserInfo(GetUserInfo);
                            controller.stores.GetMsgList(JsonUtils.GetMsgParameter(-1), (responseStr) =>
                            {
                                MessageListBean messageListBean = new MessageListBean(responseStr);
                            });
                            controller.controllerCommon.VerifyToken();
                        }
                    }
                    else if (status == -1)
                    {
                        GetWechatLogin(qrcode);
                    }
                    else
                    {
                        isLogin = false;
                        GetWechatLogin(qrcode);
                    }
                    controller.view.loginCanvas.SetTextHint(m);
                }
            });
        }
        catch (Exception e)
        {
            // Only exceptions thrown while issuing the request are caught here; exceptions raised
            // later inside the callback are not.
            Debug.Log("Error 微信等报错::" + e.ToString());
        }
    }

    /// <summary>
    /// Downloads an image and shows it on the Image as a sprite covering the whole texture with a
    /// centred pivot. On error it only logs the URL and the error.
    /// </summary>
    IEnumerator LoadFromWWW(string url, Image image)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.url);
            Debug.Log(www.error);
        }
        else
        {
            Texture2D t2d = www.texture;

            Sprite sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            image.sprite = sprite;

            Debug.Log("进来了:" + sprite);
            www.Dispose();
        }

    }
    #endregion

}
