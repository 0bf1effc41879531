/*
 * Drives the login, register, password-reset, WeChat QR and update screens through their UI, by
 * typing into fields and clicking buttons picked by hierarchy path. Each test then checks the
 * shown texts, the Constant and PlayerPrefs values and what the StandInServer recorded. Every test
 * must call Start first, because that is where the server field is set and the scene is built.
 * Server replies come over later frames, so results are polled with Until. Wait runs a fixed
 * stretch of frames to show that a reply never comes. The code-limit test changes the frame time
 * and the culture, which are process-wide, and restores both.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using MVCS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

/// <summary>
/// The account screens and the update on the start's login screen, against the in-process server stand-in.
/// </summary>
public class AccountTests
{
    /// <summary>
    /// Each path ends in a slash so an element name can be appended, e.g. LoginPanel + "BtnLogin".
    /// </summary>
    const string View = "loginMvcs/View/";
    const string LoginPanel = View + "loginCanvas/LoginPanel/";
    const string RegisterPanel = View + "loginCanvas/RegisterPanel/";
    const string ForgetPanel = View + "loginCanvas/ForgetPanel/";
    const string Refresh = View + "loginCanvas/SelfRefresh_UI/Panel/";

    /// <summary>
    /// Set anew by every Start; the tests read the codes it sent, the WeChat codes it issued and
    /// the requests it recorded.
    /// </summary>
    StandInServer server;

    /// <summary>A fresh start's scene (as TestHost.StartScene) with nobody logged in, the account remembered or not.</summary>
    void Start(bool remembered = false)
    {
        Reset();
        if (remembered)
        {
            // Saved before SceneBuilder.Build so the login panel can pick the account up when the
            // scene starts; the panel-switch test expects both fields filled from it.
            StoresManager.SaveLoginData(true, "13800000001", "test1234");
        }
        server = StartServer();
        SceneBuilder.Build();
        // One frame after building lets the new scene start before the test types or clicks.
        EngineHost.Frame();
    }

    /// <summary>Runs frames for a while of real time, for replies that should not come.</summary>
    static void Wait()
    {
        // The condition is never true, so this always spends the full 1.5 s; tests then assert
        // that nothing changed in that time.
        EngineHost.RunUntil(() => false, 1.5f);
    }

    static string Error
    {
        // Both local validation messages and server replies land in this one text, so tests
        // compare it right after a click or poll it with Until for a reply.
        get { return Ui<Text>(View + "hintCanvas/ErrorText").text; }
    }


    /// <summary>Runs the 60 s countdown of the code button out, in 0.5 s frames.</summary>
    static void Countdown()
    {
        // With 0.5 s frames, 61 s is 122 frames, one second past the 60 s countdown; FrameTime is
        // put back to 0.02 s so later steps run at the usual frame length.
        EngineHost.FrameTime = 0.5f;
        EngineHost.Run(61f);
        EngineHost.FrameTime = 0.02f;
    }

    static LoginCommon Login
    {
        get { return ControllerManager.Instance.login; }
    }

    /// <summary>Asks for a code on the panel and gives the one the server sent.</summary>
    string GetCode(string panel, string phone)
    {
        // The previous code is read first so Until waits for a new one; without it, the second and
        // third requests for the same phone would return at once with the old code.
        string last = server.LastCode(phone);
        Type(panel + "InputAccount", phone);
        Click(panel + "BtnMsgCode");
        Until(() => server.LastCode(phone) != last);
        return server.LastCode(phone);
    }

    [Fact]
    public void LogInShowsTheUserAndRemembersTheAccount()
    {
        Start();
        // Making the server's version equal to the app's means no update window opens, which the
        // refreshPanel check below relies on.
        server.Catalogue["accounts"][0]["coupon"] = "VIP5";
        server.Catalogue["version"]["versionNum"] = VersionMgr.Instance.getVersionCode();
        // Set to something other than Item so the later assertion shows that logging in switched
        // it to Item.
        PublicAttribute.mOperatingType = EnumController.OperatingType.CustomAction;
        Ui<Toggle>(LoginPanel + "ToggleRemember").isOn = true;
        LogIn();

        Assert.NotEmpty(Constant.NETWORK_TOKEN);
        // Coupon and personal-centre data come in after the login reply, so they are polled before
        // the equality checks.
        Until(() => Constant.Coupons != null && PersonalCenter.num == 2);
        Assert.Equal("VIP5", Constant.Coupons);
        Assert.Equal("测试用户", Constant.USER_NAME);
        Assert.Equal(1, Constant.USER_ID);
        Assert.Equal("2020-01-01", Ui<Text>(View + "mainCanvas/userInfoPanel/personal/TxtVipExpire").text);
        Assert.False(Find(Refresh + "refreshPanel").activeSelf);
        Assert.False(Find(View + "loginCanvas/LoginPanel").activeInHierarchy);
        Assert.True(Find(View + "mainCanvas/toolBarPanel").activeInHierarchy);
        Assert.True(Find(View + "hintCanvas/NoticePanel").activeSelf);
        Assert.Equal(EnumController.OperatingType.Item, PublicAttribute.mOperatingType);
        Assert.Equal(1, Login.startid);
        Assert.Equal("13800000001", PlayerPrefs.GetString("Account"));
        // The saved password must not be the typed text as it stands.
        Assert.DoesNotContain("test1234", PlayerPrefs.GetString("Password"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemberPassword"));
        // Any exception thrown inside a frame is collected, so this fails the test if one occurred
        // anywhere in the flow.
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void EmptyPhoneSendsNothingAndAWrongPasswordShowsTheServersInfo()
    {
        Start();
        // Output captures the log while an empty account is tried; the missing /GetLog shows that
        // no login request went out.
        string log = Output(() =>
        {
            Type(LoginPanel + "InputPassword", "test1234");
            Click(LoginPanel + "BtnLogin");
            Wait();
        });
        Assert.Contains("账号不能为空", log);
        Assert.DoesNotContain("/GetLog", log);

        Type(LoginPanel + "InputUserName", "13800000001");
        Type(LoginPanel + "InputPassword", "wrong999");
        Click(LoginPanel + "BtnLogin");
        // Polled because this message is the server's answer, which arrives over later frames.
        Until(() => Find(View + "hintCanvas/ErrorText").activeSelf);
        Assert.Equal("密码错误", Error);
        Assert.Null(Constant.NETWORK_TOKEN);
        Assert.True(Find(View + "loginCanvas/LoginPanel").activeInHierarchy);
    }

    [Fact]
    public void RegisterFillsTheLoginPanelAndTheNewAccountLogsIn()
    {
        Start();
        Click(LoginPanel + "BtnRegister");
        Type(RegisterPanel + "InputAccount", "13900000001");
        Click(RegisterPanel + "BtnMsgCode");
        // Checked right after the click, before waiting for the server: the button locks and the
        // count reads 59 at once.
        Assert.False(Ui<Button>(RegisterPanel + "BtnMsgCode").interactable);
        Assert.Equal("59秒", Ui<Text>(RegisterPanel + "BtnMsgCode/Text").text);
        // The server keeps the last code sent per phone, and the test types it in as a user would.
        Until(() => server.LastCode("13900000001") != null);
        Type(RegisterPanel + "InputVerificationCode", server.LastCode("13900000001"));
        Type(RegisterPanel + "InputPassword", "pass9999");
        Type(RegisterPanel + "InputPasswordTwo", "pass9999");
        Type(RegisterPanel + "InputCoupon", "FRIEND");
        Ui<Toggle>(RegisterPanel + "ToggleResponsibility").isOn = true;
        Click(RegisterPanel + "BtnRegister");

        // Success returns to the login panel with the new account and password filled in, and
        // logging in must then carry the coupon given at registration.
        Until(() => Error == "注册成功");
        Assert.True(Find(View + "loginCanvas/LoginPanel").activeSelf);
        Assert.False(Find(View + "loginCanvas/RegisterPanel").activeSelf);
        Assert.Equal("13900000001", Ui<InputField>(LoginPanel + "InputUserName").text);
        Assert.Equal("pass9999", Ui<InputField>(LoginPanel + "InputPassword").text);
        Click(LoginPanel + "BtnLogin");
        Until(() => Constant.USER_NAME == "13900000001" && Constant.Coupons == "FRIEND");
    }

    [Fact]
    public void ThreeCodesADayWithASixtySecondCountdown()
    {
        // On a machine whose dates read day.month.year, as the limit's own dates must not.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // The finally puts the culture back even when an assertion fails, so other tests in the
        // process do not run under de-DE.
        try
        {
            Start();
            Click(LoginPanel + "BtnRegister");
            // Each request leaves 3 - i chances (2, 1, then 0), and the 60 s countdown must run
            // out before the next click, as the button stays locked until then.
            for (int i = 1; i <= 3; i++)
            {
                GetCode(RegisterPanel, "13900000002");
                Assert.Equal("今天还剩下" + (3 - i) + "次注册机会", Error);
                Countdown();
                Assert.Equal("获取验证码", Ui<Text>(RegisterPanel + "BtnMsgCode/Text").text);
            }
            // Kept to show that the refused fourth click makes the server send no new code.
            string third = server.LastCode("13900000002");
            Click(RegisterPanel + "BtnMsgCode");
            Assert.Equal("次数已达上限，请明天再来！", Error);
            // One second later the button is usable again, since the refused request starts no
            // countdown.
            EngineHost.Run(1f);
            Assert.True(Ui<Button>(RegisterPanel + "BtnMsgCode").interactable);
            Assert.Equal(third, server.LastCode("13900000002"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void RegisterRefusesBadInput()
    {
        Start();
        Click(LoginPanel + "BtnRegister");
        // A real code is fetched first so each later refusal comes from the check under test; the
        // code is typed only after the empty-code check.
        string code = GetCode(RegisterPanel, "13900000003");
        Type(RegisterPanel + "InputPassword", "pass9999");
        Type(RegisterPanel + "InputPasswordTwo", "pass9999");
        // Each click below fixes the previous fault and exposes the next one, in this order:
        // agreement unticked, empty code, passwords differ, length outside 6-16, bad phone number.
        Click(RegisterPanel + "BtnRegister");
        Assert.Equal("请勾选同意上方用户注册协议", Ui<Text>(RegisterPanel + "TxtResponsibility").text);
        Ui<Toggle>(RegisterPanel + "ToggleResponsibility").isOn = true;
        Click(RegisterPanel + "BtnRegister");
        Assert.Equal("验证码不能为空", Error);
        Type(RegisterPanel + "InputVerificationCode", code);
        Type(RegisterPanel + "InputPasswordTwo", "pass8888");
        Click(RegisterPanel + "BtnRegister");
        Assert.Equal("输入的两次密码不一致,请确认后再输入", Error);
        // "pass8" has 5 characters, one below the 6-16 range.
        Type(RegisterPanel + "InputPassword", "pass8");
        Type(RegisterPanel + "InputPasswordTwo", "pass8");
        Click(RegisterPanel + "BtnRegister");
        Assert.Equal("密码长度为6-16位", Error);
        // Seven digits fail the phone check, which is reported at once with no wait for the
        // server.
        Type(RegisterPanel + "InputAccount", "1390000");
        Click(RegisterPanel + "BtnRegister");
        Assert.Equal("请输入正确的手机号", Error);

        Type(RegisterPanel + "InputAccount", "13900000003");
        // Any six digits other than the code sent are wrong: 000000, or 111111 when the server
        // happened to send 000000.
        Type(RegisterPanel + "InputVerificationCode", code == "000000" ? "111111" : "000000");
        Type(RegisterPanel + "InputPassword", "pass9999");
        Type(RegisterPanel + "InputPasswordTwo", "pass9999");
        Click(RegisterPanel + "BtnRegister");
        Until(() => Error == "验证码错误");
        Assert.True(Find(View + "loginCanvas/RegisterPanel").activeSelf);

        // The code button is still counting down from the first request, so it must run out before
        // another code can be asked for.
        Countdown();
        Type(RegisterPanel + "InputAccount", "13800000001");
        Click(RegisterPanel + "BtnMsgCode");
        // 13800000001 is an existing account, so the server refuses to send it a registration
        // code.
        Until(() => Error == "该手机号已注册");
    }

    [Fact]
    public void ResetPasswordThenLogInWithTheNewOne()
    {
        Start();
        Click(LoginPanel + "BtnForget");
        string code = GetCode(ForgetPanel, "13800000002");
        Type(ForgetPanel + "InputPassword", "newpass1");
        Type(ForgetPanel + "InputPasswordTwo", "newpass1");
        // Same wrong-code choice as in the register test: 000000, or 111111 if that was the code
        // sent.
        Type(ForgetPanel + "InputVerification", code == "000000" ? "111111" : "000000");
        Click(ForgetPanel + "BtnReset");
        Until(() => Error == "验证码错误");

        Type(ForgetPanel + "InputVerification", code);
        Click(ForgetPanel + "BtnReset");
        // Success closes the reset panel and copies the new password into the login panel, so the
        // login that follows uses it.
        Until(() => Error == "重置密码成功");
        Assert.False(Find(View + "loginCanvas/ForgetPanel").activeSelf);
        Assert.Equal("newpass1", Ui<InputField>(LoginPanel + "InputPassword").text);
        Click(LoginPanel + "BtnLogin");
        Until(() => Constant.USER_NAME == "新用户");
    }

    [Fact]
    public void WechatQRCodeWaitsUntilScannedThenLogsIn()
    {
        Start();
        Click(LoginPanel + "BtnWechat");
        // The QR sprite and the waiting hint are polled one after the other, as both are set after
        // the server replies.
        Until(() => Ui<Image>(View + "loginCanvas/WechatPanel/ImgQRCode").sprite != null);
        Until(() => Ui<Text>(View + "loginCanvas/WechatPanel/TxtHint").text == "等待扫码");
        // With no scan, 1.5 s of polling must neither log in nor change the hint.
        Wait();
        Assert.Null(Constant.NETWORK_TOKEN);
        Assert.Equal("等待扫码", Ui<Text>(View + "loginCanvas/WechatPanel/TxtHint").text);

        // Scanning the last issued code for an existing account lets the next poll complete the
        // login.
        server.ScanWechat(server.LastWechatCode, "13800000001");
        Until(() => Constant.USER_NAME == "测试用户" && Login.startid > 0);
        Assert.NotEmpty(Constant.NETWORK_TOKEN);
        Assert.Equal("登录成功", Ui<Text>(View + "loginCanvas/WechatPanel/TxtHint").text);
    }

    [Fact]
    public void NoQRObjectQuitsTheWechatPolling()
    {
        Start();
        Click(LoginPanel + "BtnWechat");
        Until(() => Ui<Text>(View + "loginCanvas/WechatPanel/TxtHint").text == "等待扫码");
        string code = server.LastWechatCode;
        // A null QR object must end the polling, so the later scan logs nobody in and no new code
        // is asked for, which the unchanged LastWechatCode shows.
        Login.WechatCode(null);
        server.ScanWechat(code, "13800000001");
        Wait();
        Assert.Null(Constant.NETWORK_TOKEN);
        Assert.Equal(code, server.LastWechatCode);
    }

    [Fact]
    public void PanelsSwitchClearTheirFieldsAndTheRememberedAccountIsFilledIn()
    {
        // Start(true) saves 13800000001 with test1234 before the scene is built.
        Start(true);
        Assert.True(Ui<Toggle>(LoginPanel + "ToggleRemember").isOn);
        Assert.Equal("13800000001", Ui<InputField>(LoginPanel + "InputUserName").text);
        Assert.Equal("test1234", Ui<InputField>(LoginPanel + "InputPassword").text);

        // Filled directly on the hidden panels, so opening each panel can be shown to clear them.
        Ui<InputField>(RegisterPanel + "InputAccount").text = "13900000004";
        Ui<InputField>(ForgetPanel + "InputVerification").text = "123456";
        Click(LoginPanel + "BtnRegister");
        Assert.False(Find(View + "loginCanvas/LoginPanel").activeSelf);
        Assert.True(Find(View + "loginCanvas/RegisterPanel").activeSelf);
        Assert.Equal("", Ui<InputField>(RegisterPanel + "InputAccount").text);
        Click(RegisterPanel + "BtnBack");
        Click(LoginPanel + "BtnForget");
        Assert.True(Find(View + "loginCanvas/ForgetPanel").activeSelf);
        Assert.Equal("", Ui<InputField>(ForgetPanel + "InputVerification").text);
        Click(ForgetPanel + "BtnBack");
        Click(LoginPanel + "BtnWechat");
        // Back from WeChat shows the login panel again and leaves the other panels hidden.
        Click(View + "loginCanvas/WechatPanel/BtnBack");
        Assert.True(Find(View + "loginCanvas/LoginPanel").activeSelf);
        Assert.False(Find(View + "loginCanvas/WechatPanel").activeSelf);
        Assert.False(Find(View + "loginCanvas/ForgetPanel").activeSelf);
    }

    [Fact]
    public void TabMovesTheFocusOnThePanelShown()
    {
        Start();
        // Tab goes down in one frame and up in the next, so each call is a single press.
        Action tab = () =>
        {
            EngineHost.KeyDown(KeyCode.Tab);
            EngineHost.Frame();
            EngineHost.KeyUp(KeyCode.Tab);
            EngineHost.Frame();
        };
        Ui<InputField>(LoginPanel + "InputUserName").ActivateInputField();
        // With two fields on the login panel, focus moves to the password and then wraps back to
        // the user name.
        tab();
        Assert.True(Ui<InputField>(LoginPanel + "InputPassword").isFocused);
        tab();
        Assert.True(Ui<InputField>(LoginPanel + "InputUserName").isFocused);

        Click(LoginPanel + "BtnRegister");
        // The list ends where it starts, at InputAccount, to show that Tab from the last field
        // wraps around; the assertion message names the field that failed.
        foreach (string field in new[] { "InputAccount", "InputVerificationCode", "InputPassword", "InputPasswordTwo", "InputAccount" })
        {
            tab();
            Assert.True(Ui<InputField>(RegisterPanel + field).isFocused, field);
        }
        Click(RegisterPanel + "BtnBack");
        Click(LoginPanel + "BtnForget");
        foreach (string field in new[] { "InputAccount", "InputVerification", "InputPassword", "InputPasswordTwo", "InputAccount" })
        {
            tab();
            Assert.True(Ui<InputField>(ForgetPanel + field).isFocused, field);
        }
    }

    [Fact]
    public void UpdateAtLoginDownloadsThePackage()
    {
        Start();
        // The whole package is read straight from the server, to compare with the downloaded file
        // afterwards.
        byte[] package = new WebClient().DownloadData(server.BaseUrl + "files/update.zip");
        // A part left by an earlier download: only the rest is asked for.
        Directory.CreateDirectory(Constant.CATCHPATH_VERSIONS);
        string file = Constant.CATCHPATH_VERSIONS + "/update.zip";
        // Only the first 10 bytes are written, so the file equals the package at the end only if
        // the download appends exactly the rest.
        File.WriteAllBytes(file, package.Take(10).ToArray());
        LogIn();
        // The server's version is left unchanged here, unlike in the first test, so login opens
        // the update window instead of the notices.
        Until(() => Find(Refresh + "refreshPanel").activeSelf);
        Assert.Equal("有新版本 1.0.2 ,是否更新？", Ui<Text>(Refresh + "refreshPanel/versions").text);
        Assert.Equal("修复若干问题。", Ui<Text>(Refresh + "refreshPanel/peculiarity").text);
        Assert.False(Find(Refresh + "Scrollbar").activeSelf);
        Assert.False(Find(View + "hintCanvas/NoticePanel").activeSelf);

        Click(Refresh + "refreshPanel/yesButton");
        Assert.True(Find(Refresh + "Scrollbar").activeSelf);
        // A scrollbar size of 1 marks the download as done; a resumed part that was doubled or
        // skipped would then fail the byte-for-byte comparison.
        Until(() => Ui<Scrollbar>(Refresh + "Scrollbar").size == 1f);
        Assert.Equal(package, File.ReadAllBytes(file));
        // A further 0.1 s lets the schedule text switch to the unzip message.
        EngineHost.Run(0.1f);
        Assert.Equal("解压中，请稍后！", Ui<Text>(Refresh + "schedule").text);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void NoClosesTheUpdateWindowAndShowsTheNotices()
    {
        Start();
        LogIn();
        Until(() => Find(Refresh + "refreshPanel").activeSelf);

        // No hides the whole login canvas and both update parts, then shows the notices.
        Click(Refresh + "refreshPanel/noButton");
        Assert.False(Find(View + "loginCanvas").activeSelf);
        Assert.False(Find(Refresh + "refreshPanel").activeSelf);
        Assert.False(Find(Refresh + "Scrollbar").activeSelf);
        Assert.True(Find(View + "hintCanvas/NoticePanel").activeSelf);
        Until(() => PersonalCenter.num == 2);
    }

    [Fact]
    public void UpdateComponentStartsHiddenAndPostsStatisticsWhenLoggedIn()
    {
        Start();
        SelfRefresh_Software software = UnityEngine.Object.FindObjectOfType<SelfRefresh_Software>();
        Assert.False(Find(Refresh + "refreshPanel").activeSelf);
        Assert.False(Find(Refresh + "Scrollbar").activeSelf);
        Assert.True(Directory.Exists(Constant.CATCHPATH_VERSIONS));
        Until(() => software.GetData(1) != null);
        Assert.Equal("{\"ip\":\"127.0.0.1\",\"type\":1}", software.GetData(1));
        Assert.Equal("解压中，请稍后！", Ui<Text>(Refresh + "schedule").text);

        // Before login this call must post no statistics; after LogIn the same call posts the
        // GetData(1) body, which the server records.
        software.WithVersion();
        Wait();
        Assert.Empty(server.Recorded("GetStatistics"));
        LogIn();
        software.WithVersion();
        Until(() => server.Recorded("GetStatistics").Contains(software.GetData(1)));
    }
}
