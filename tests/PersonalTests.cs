using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;
using MVCS;
using Tools;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static TestHost;

/// <summary>
/// The personal centre, the store, messages, announcements and the server calls, started by their
/// public calls in the start's scene against the server stand-in, logged in as the first account.
/// </summary>
public class PersonalTests
{
    /// <summary>
    /// Root path under which the scene's UI objects are looked up.
    /// </summary>
    const string View = "loginMvcs/View/";

    static ControllerManager Controller
    {
        get { return ControllerManager.Instance; }
    }

    /// <summary>The start's scene, logged in through the login panel as the user does.</summary>
    static StandInServer LoggedIn()
    {
        StandInServer server = StartScene();
        LogIn();
        return server;
    }

    /// <summary>
    /// The start's scene talking, in place of the server stand-in, to a listener that answers every post with reply,
    /// encrypted as the server does for the token "t".
    /// </summary>
    static void SceneAnswering(string reply)
    {
        Reset();
        // Binding to port 0 lets the system choose a free port; the probe is stopped straight away
        // so that HttpListener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // The token is set before the key is derived, because the reply is encrypted for this
        // token.
        Constant.NETWORK_TOKEN = "t";
        // The AES key is a double MD5 over fixed strings; the body then wraps the encrypted reply
        // with seqId 1 in the same envelope that Decode reads.
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5("1tCON_KEY_PLACEHOLDER") + "KEY_SUFFIX_PLACEHOLDER");
        byte[] body = Encoding.UTF8.GetBytes("{\"seqId\":\"1\",\"data\":\"" + AesBase.AesEncryptor_Base64(reply, key) + "\"}");
        new Thread(() =>
        {
            // Answers every request forever with the same body; the thread is a background thread,
            // so it never keeps the test run alive.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // The request body is read to its end before the reply is sent.
                context.Request.InputStream.CopyTo(Stream.Null);
                context.Response.Close(body, false);
            }
        }) { IsBackground = true }.Start();
        // The scene reads its server address from StreamingAssets/server.txt, so writing the file
        // before SceneBuilder.Build points every call at this listener.
        File.WriteAllText(Path.Combine(TestHost.DataPath, "StreamingAssets", "server.txt"), url);
        SceneBuilder.Build();
        // One frame lets the scene's start-up code run.
        EngineHost.Frame();
    }

    /// <summary>Runs frames until the callback has given a value; returns it.</summary>
    static T Await<T>(Action<Action<T>> call) where T : class
    {
        // T is a class so that null can mean no reply yet; a callback that hands back null keeps
        // Until waiting.
        T result = null;
        call(r => result = r);
        Until(() => result != null);
        return result;
    }

    static JsonData Decode(string reply)
    {
        JsonData recv = JsonMapper.ToObject(reply);
        // A reply is an envelope of data and seqId; the data is decrypted using the seqId and then
        // parsed again as JSON.
        return JsonMapper.ToObject(ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true));
    }

    static T New<T>(string name, Transform parent = null) where T : Component
    {
        // The RectTransform makes the new object a UI object, so components such as Button and
        // Text can sit on it.
        GameObject go = new GameObject(name, typeof(RectTransform), typeof(T));
        if (parent != null)
        {
            // Passing false for worldPositionStays keeps the local layout under the new parent.
            go.transform.SetParent(parent, false);
        }
        return go.GetComponent<T>();
    }

    [Fact]
    public void ShowUserInfoPanelShowsThePanelAndRefreshesTheToolbar()
    {
        LoggedIn();
        ToolBarPanel bar = Ui<ToolBarPanel>(View + "mainCanvas/toolBarPanel");
        // Clearing the name first means the later wait can only pass if this call refreshed the
        // toolbar.
        bar.txt_Name.text = string.Empty;

        Controller.tool.ShowUserInfoPanel();

        Assert.True(Find(View + "mainCanvas/userInfoPanel").activeSelf);
        Until(() => bar.txt_Name.text == "测试用户" && bar.img_Icon.sprite != null);
        // The AI balance comes from the logged-in account's data.
        Assert.Equal("5", Ui<Text>(View + "mainCanvas/userInfoPanel/personal/ImageAIBalance/TxtAIBalance").text);
    }

    [Fact]
    public void UserInfoNeedsALoggedInUser()
    {
        LoggedIn();
        Text name = Ui<Text>(View + "mainCanvas/toolBarPanel/txt_Name");
        // Given user data, ShowUserInfo writes its nickname into the toolbar.
        Controller.tool.ShowUserInfo(new UserBean.UserData { NickName = "别名" });
        Assert.Equal("别名", name.text);

        UserBean user = Constant.USER_BEAN;
        // With no user bean, both overloads log that the user info is empty and leave the name as
        // it was.
        Constant.USER_BEAN = null;
        Output(() => Controller.tool.ShowUserInfo(), "用户信息为空");
        Output(() => Controller.tool.ShowUserInfo(user.userData), "用户信息为空");
        Assert.Equal("别名", name.text);
    }

    [Fact]
    public void PlansFillTheTogglesAndOneAtATimeIsChosen()
    {
        LoggedIn();
        Transform plans = Find(View + "mainCanvas/userInfoPanel/personal/Plans").transform;
        ToggleMoney[] toggles = plans.GetComponentsInChildren<ToggleMoney>(true);
        ToggleMoney chosen = null;

        Controller.personalCenter.GetGodsList(plans, t => chosen = t);

        // Waits for the third toggle's label, the last plan to be filled.
        Until(() => toggles[2].txtLabel.text == "年度会员");
        Assert.Equal(new[] { "月度会员", "季度会员" }, toggles.Take(2).Select(t => t.txtLabel.text));
        Assert.Equal("￥29.90", toggles[0].txtValue.text);
        Assert.Equal("￥39.90", toggles[0].txtOriginal.text);
        Assert.Equal("专业版 30 天", toggles[0].txtDescription.text);
        // The second plan's original price text is hidden, while the first plan's is shown.
        Assert.False(toggles[1].txtOriginal.gameObject.activeSelf);
        // Only three plans come back, so the fourth toggle is hidden.
        Assert.False(toggles[3].gameObject.activeSelf);
        Assert.Equal(3, toggles[2].id);

        // Turning on the second toggle turns the first off, so only one plan is chosen at a time;
        // both the callback and personalCenter.toggleMoney point at it.
        toggles[0].toggle.isOn = true;
        toggles[1].toggle.isOn = true;
        Assert.False(toggles[0].toggle.isOn);
        Assert.Same(toggles[1], chosen);
        Assert.Same(toggles[1], Controller.personalCenter.toggleMoney);
        // The pay button is enabled only while a plan is chosen.
        Button oncePay = Ui<Button>(View + "mainCanvas/userInfoPanel/personal/BtnOncePay");
        Assert.True(oncePay.interactable);
        toggles[1].toggle.isOn = false;
        Assert.False(oncePay.interactable);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ARefetchShowsEveryPlanAndCallsBackOncePerTap()
    {
        StandInServer server = LoggedIn();
        Transform plans = Find(View + "mainCanvas/userInfoPanel/personal/Plans").transform;
        ToggleMoney[] toggles = plans.GetComponentsInChildren<ToggleMoney>(true);
        int calls = 0;
        Controller.personalCenter.GetGodsList(plans, t => calls++);
        Until(() => toggles[2].txtLabel.text == "年度会员");
        server.Catalogue["goods"].Add(JsonMapper.ToObject("{\"id\":5,\"categoryId\":0,\"name\":\"终身会员\",\"description\":\"\",\"price\":\"999.00\",\"priceOrigin\":\"0\",\"img_active\":\"\"}"));

        Controller.personalCenter.GetGodsList(plans, t => calls++);

        Until(() => toggles[3].txtLabel.text == "终身会员");
        Assert.True(toggles[3].gameObject.activeSelf);
        // Two fetches were made, yet one tap calls back only once, so the listeners from the first
        // fetch do not stack up.
        toggles[0].toggle.isOn = true;
        Assert.Equal(1, calls);
    }

    [Fact]
    public void TooFewTogglesLeaveThemUnfilled()
    {
        LoggedIn();
        Transform few = new GameObject("few").transform;
        // Two toggles cannot hold the three plans, so the call logs a data error and fills none of
        // them, leaving every id at 0.
        New<ToggleMoney>("Plan0", few);
        New<ToggleMoney>("Plan1", few);
        Output(() => Controller.personalCenter.GetGodsList(few, null), "Error ::  后台数据异常");
        Assert.All(few.GetComponentsInChildren<ToggleMoney>(), t => Assert.Equal(0, t.id));
    }

    [Fact]
    public void AnOrderIsPolledWhileThePayPanelShowsUntilItIsPaid()
    {
        StandInServer server = LoggedIn();
        PersonalCenter centre = Controller.personalCenter;
        // OrderAdd for plan 1 gives back the order number.
        string sn = Await<string>(a => centre.OrderAdd(1, a));
        string qrcode = null;
        int payType = -1;
        centre.OrderPay(sn, (q, t) =>
        {
            qrcode = q;
            payType = t;
        });
        Until(() => qrcode != null);
        Assert.EndsWith("img/pay_" + sn + ".png", qrcode);
        Assert.Equal(0, payType);

        GameObject payPanel = Find(View + "mainCanvas/userInfoPanel/PayPanel");
        // The pay panel must be showing for polling to continue.
        payPanel.SetActive(true);
        Toggle brush = Ui<Toggle>(View + "mainCanvas/twoDBrushPanel/StartbrushToggle");
        brush.interactable = false;
        Text vipDays = Ui<Text>(View + "mainCanvas/toolBarPanel/VipDayText");
        bool paid = false;
        float start = Time.time;
        // The first poll reports the order unpaid; the empty action then waits for the next poll,
        // and the time check shows the polls are at least 3 seconds apart.
        Output(() => centre.OrderIsPayOk(sn, payPanel, () => paid = true), "OrderIsPayOk::{\"status\":1,\"payOK\":0}");
        Output(() => { }, "OrderIsPayOk::");
        Assert.True(Time.time - start >= 3);
        Assert.False(PublicAttribute.IsDredgeVip);

        // Once the order is paid, the next poll calls back, sets the VIP flag, re-enables the
        // brush toggle and shows the VIP expiry date in the toolbar.
        server.MarkPaid(sn);
        Until(() => paid);
        Assert.True(PublicAttribute.IsDredgeVip);
        Assert.True(brush.interactable);
        Assert.Equal("2020-01-01", vipDays.text);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PollingStopsWhenThePayPanelHides()
    {
        LoggedIn();
        PersonalCenter centre = Controller.personalCenter;
        string sn = Await<string>(a => centre.OrderAdd(1, a));
        GameObject payPanel = Find(View + "mainCanvas/userInfoPanel/PayPanel");
        // The pay panel is not shown here, so after one poll no further poll is sent during the
        // next seven seconds.
        Output(() => centre.OrderIsPayOk(sn, payPanel, null), "OrderIsPayOk::");
        float end = Time.time + 7;
        string log = Output(() => EngineHost.RunUntil(() => Time.time > end), null);
        Assert.DoesNotContain("/GetOrderIsPayOk", log);
    }

    [Fact]
    public void AnUpgradePromptOpensTheUserPanelOnConfirm()
    {
        LoggedIn();
        Transform hint = Find(View + "hintCanvas/HintWindow").transform;
        Text content = hint.Find("Content").GetComponent<Text>();
        // Passing false gives the trial-ended wording and true gives the renewal wording, both
        // including the user's nickname.
        Controller.personalCenter.SetDredgeUpdateVip(false);
        Assert.Equal("尊敬的 测试用户 用户您的试用期已过，是否开通vip？", content.text);
        Controller.personalCenter.SetDredgeUpdateVip(true);
        Assert.Equal("尊敬的 测试用户 用户您的vip已到期，是否续费？", content.text);
        // Cancel closes the prompt without opening the user panel.
        hint.Find("BtnCancel").GetComponent<Button>().onClick.Invoke();
        Assert.False(Find(View + "mainCanvas/userInfoPanel").activeSelf);

        // Naming a feature builds the upgrade prompt around that name; confirming it hides the
        // prompt and opens the user panel on its upgrade page.
        Controller.personalCenter.DredgeUpdateVip("景深");

        Assert.True(hint.gameObject.activeSelf);
        Assert.Equal("景深需要专业版才能使用，是否升级?", content.text);
        hint.Find("BtnConfirm").GetComponent<Button>().onClick.Invoke();
        Assert.False(hint.gameObject.activeSelf);
        Assert.True(Find(View + "mainCanvas/userInfoPanel").activeSelf);
        Assert.True(Find(View + "mainCanvas/userInfoPanel/personal/UpgradeVip").activeSelf);
    }

    [Fact]
    public void MessagesAreListedAndOneIsMarkedRead()
    {
        LoggedIn();
        PersonalCenter centre = Controller.personalCenter;
        ScrollNews scroll = Ui<ScrollNews>(View + "mainCanvas/userInfoPanel/News/ScrollNews");
        // The scroll's prefab and text fields must already be wired in the scene.
        Assert.NotNull(scroll.newNews);
        Assert.NotNull(scroll.txtHeadine);
        Assert.NotNull(scroll.txtTime);
        Assert.NotNull(scroll.btnRead);

        List<NewsList> news = Await<List<NewsList>>(a => centre.GetNews(a));

        Assert.Equal(new[] { "欢迎使用", "会员活动" }, news.Select(n => n.title));
        Assert.Equal(new[] { "1", "2" }, news.Select(n => n.type));
        Assert.Equal("欢迎使用分镜编辑器。", news[0].content);
        Assert.Equal(new[] { "2024-01-01", "2024-02-01" }, news.Select(n => n.createTime));
        Assert.Equal(new[] { 0, 0 }, news.Select(n => n.isRead));
        // PersonalCenter.num counts unread messages, so two unread messages give 2.
        Assert.Equal(2, PersonalCenter.num);

        // ReadMsg posts the read mark; listing again shows the first message as read and the count
        // drops to 1.
        Output(() => centre.ReadMsg(news[0].id), "POST /GetMsgRead");
        news = Await<List<NewsList>>(a => centre.GetNews(a));
        Assert.Equal(new[] { 1, 0 }, news.Select(n => n.isRead));
        Assert.Equal(1, PersonalCenter.num);
    }

    [Fact]
    public void ExportPointsAreOrderedAndExportIsRefusedUnpaid()
    {
        LoggedIn();
        PointsMirrorOrders points = Controller.pointsMirror;
        float price = -1;
        // GoodsList gives the export price and also stores it in PublicAttribute.price.
        points.GoodsList(p => price = p);
        Until(() => price >= 0);
        Assert.Equal(2f, price);
        Assert.Equal(2f, PublicAttribute.price);

        string qrcode = Await<string>(a => points.OrderAdd(1, a));
        Assert.Contains("img/pay_", qrcode);
        bool paid = false;
        // One poll of the unpaid order passes without calling back; the second Output waits for
        // the next poll.
        Output(() => points.OrderIsPayOk(() => paid = true), "/GetOrderIsPayOk");
        Output(() => { }, "/GetOrderIsPayOk");
        Assert.False(paid);

        Text toast = Ui<Text>(View + "hintCanvas/ToastPanel/Text");
        // Starting an export while unpaid, and ending one that was never started, each show a
        // toast instead of going ahead.
        points.ClientAuthStart();
        Until(() => toast.text == "订单未支付，无法导出");
        points.ClientAuthEnd();
        Until(() => toast.text == "授权不存在");
        Assert.True(Find(View + "hintCanvas/ToastPanel").activeSelf);
    }

    [Fact]
    public void APaidOrderOpensAndClosesAnExportSession()
    {
        StandInServer server = LoggedIn();
        PointsMirrorOrders points = Controller.pointsMirror;
        float price = -1;
        points.GoodsList(p => price = p);
        Until(() => price >= 0);
        string qrcode = Await<string>(a => points.OrderAdd(1, a));
        // The order number is cut from the QR code URL: for .../pay_ABC.png the text after pay_ is
        // ABC.png, which becomes ABC once .png is removed.
        string sn = qrcode.Substring(qrcode.LastIndexOf("pay_") + 4).Replace(".png", string.Empty);
        server.MarkPaid(sn);
        bool paid = false;
        points.OrderIsPayOk(() => paid = true);
        Until(() => paid);

        Output(() => points.ClientAuthStart(), "\n{\"status\":1,\"authSN\"");
        Output(() => points.ClientAuthEnd(), "导出完成！");
        Assert.Contains("AUTH", server.Recorded("GetEndTheendtxport")[0]);
    }

    [Fact]
    public void AnnouncementsAreSortedAndFillTheirPanels()
    {
        LoggedIn();
        PointsMirrorOrders points = Controller.pointsMirror;
        List<PointsMirrorOrders.NoticeData> notices = Await<List<PointsMirrorOrders.NoticeData>>(a => points.GetApiList(a));
        // Notices come back sorted by weight, highest first.
        Assert.Equal(new[] { 8, 5, 3, 1 }, notices.Select(n => n.weight));
        Assert.Equal("新场景上线", notices[0].title);

        // Builds the announcement panel from bare UI objects: four buttons with text labels, a
        // main image, six hidden images, content and letter texts, and a video player.
        List<Button> buttons = Enumerable.Range(0, 4).Select(i => New<Button>("Notice" + i)).ToList();
        buttons.ForEach(b => New<Text>("Text", b.transform));
        Image image = New<Image>("Image");
        List<Image> images = Enumerable.Range(0, 6).Select(i => New<Image>("Image" + i)).ToList();
        images.ForEach(i => i.gameObject.SetActive(false));
        Text text = New<Text>("Content");
        Text letter = New<Text>("Letter");
        VideoPlayer video = New<VideoPlayer>("Video");
        int first = -2;

        points.GetApiList(buttons, image, images, text, video, letter, t => first = t);

        // Waits for the first-button callback and for the images to load.
        Until(() => first != -2 && image.sprite != null && images[1].sprite != null);
        Assert.Equal(0, first);
        // The buttons take their titles in an order different from the weight sort, and the
        // developer letter goes to its own text rather than to the content.
        Assert.Equal(new[] { "分镜编辑器上线", "新场景上线", "新功能", "开发者的信" }, buttons.Select(b => b.GetComponentInChildren<Text>().text));
        Assert.Equal("新增室内与街道场景。", text.text);
        Assert.Equal("感谢各位用户的支持。", letter.text);
        // Only the images the notice uses are shown; with no video, the player's url stays empty.
        Assert.True(images[1].gameObject.activeSelf);
        Assert.False(images[2].gameObject.activeSelf);
        Assert.Equal(string.Empty, video.url);
    }

    [Fact]
    public void ResourceCategoriesAndTheirAssetsAreListed()
    {
        LoggedIn();
        StoresManager stores = Controller.stores;
        List<AssCategoryBean> categories = Await<List<AssCategoryBean>>(a => stores.RequestResourceType(a));
        Assert.Equal(new[] { "人物", "道具" }, categories.Select(c => c.name));

        // Asking for the second category's id lists its single asset together with its download
        // URL.
        List<AssetBean> assets = Await<List<AssetBean>>(a => stores.RequestResource(categories[1].id, a));
        Assert.Equal("椅子", assets.Single().name);
        Assert.EndsWith("files/chair.ab", assets[0].url);

        // SingleResource hands back the raw encrypted reply, so it is decoded here.
        JsonData single = Decode(Await<string>(a => stores.SingleResource("{\"id\":" + assets[0].id + "}", a)));
        Assert.Equal("椅子", single["data"]["name"].ToString());
    }

    [Fact]
    public void ARefusedResourceRequestGivesNoList()
    {
        LoggedIn();
        // A token the server refuses makes both calls give null instead of a list.
        Constant.NETWORK_TOKEN = "stale";
        bool categoriesDone = false, assetsDone = false;
        List<AssCategoryBean> categories = new List<AssCategoryBean>();
        List<AssetBean> assets = new List<AssetBean>();
        Controller.stores.RequestResourceType(l => { categories = l; categoriesDone = true; });
        Controller.stores.RequestResource(1, l => { assets = l; assetsDone = true; });
        Until(() => categoriesDone && assetsDone);
        Assert.Null(categories);
        Assert.Null(assets);
    }

    [Fact]
    public void ARecordIsAddedListedRenamedAndDeleted()
    {
        StandInServer server = LoggedIn();
        StoresManager stores = Controller.stores;
        // User data store replies are parsed directly with JsonMapper, without Decode.
        JsonData added = JsonMapper.ToObject(Await<string>(a => stores.UserDataStoreAdd(2, "镜头1", "{}", new byte[] { 1, 2, 3 }, a)));
        int id = (int)added["id"];
        Assert.Equal("镜头1", JsonMapper.ToObject(Await<string>(a => stores.UserDataStoreList(a)))["list"][0]["name"].ToString());
        Await<string>(a => stores.UserDataStoreUpdate(id, "镜头2", a));
        // The list is read both with and without the type filter.
        Assert.Equal("镜头2", JsonMapper.ToObject(Await<string>(a => stores.UserDataStoreList(2, a)))["list"][0]["name"].ToString());
        Await<string>(a => stores.UserDataStoreDelete(id, a));
        Assert.Equal(0, JsonMapper.ToObject(Await<string>(a => stores.UserDataStoreList(a)))["list"].Count);

        Dictionary<string, byte[]> buffers = new Dictionary<string, byte[]> { { "clip.mp4", new byte[] { 7 } } };
        id = (int)JsonMapper.ToObject(Await<string>(a => stores.DataStoreAdd(1, "片段", "d", "tagA", buffers, a)))["id"];
        Assert.Equal(new byte[] { 7 }, server.Uploads.Single(u => u.Key.EndsWith("/clip.mp4")).Value);
        Await<string>(a => stores.DataStoreUpdate(id, "片段2", null, null, a));
        JsonData list = JsonMapper.ToObject(Await<string>(a => stores.DataStoreList(1, null, "tagA", a)))["list"];
        Assert.Equal("片段2", list[0]["name"].ToString());
        Await<string>(a => stores.DataStoreDelete(id, a));
        Assert.Equal(0, JsonMapper.ToObject(Await<string>(a => stores.DataStoreList(1, a)))["list"].Count);
        // Deleting an id that was already deleted answers with status -1.
        Assert.Equal(-1, (int)JsonMapper.ToObject(Await<string>(a => stores.DataStoreDelete(id, a)))["status"]);
    }

    [Fact]
    public void UploadsReachTheServer()
    {
        StandInServer server = LoggedIn();
        StoresManager stores = Controller.stores;
        stores.FeedbackAdd("{\"info\":\"卡顿\"}", new List<ImgData> { new ImgData { buffer = new byte[] { 1 }, fileName = "a.png" } });
        stores.SendBug("{\"bug\":\"崩溃\"}");
        stores.UesrBehavior("{\"action\":\"open\"}");
        JsonData statistics = Decode(Await<string>(a => stores.Statistics("{\"type\":1}", a)));
        Assert.True((int)statistics["startID"] > 0);
        byte[] picture = { 9, 8, 7 };
        // The filter reply echoes the picture's MD5 and the style name for Pencil.
        JsonData filtered = JsonMapper.ToObject(Await<string>(a => stores.ImageFilter(ImageFilterType2.Pencil, picture, "信息", a)));
        Until(() => server.Recorded("GetFeedback").Count + server.Recorded("GetSendBug").Count + server.Recorded("GetUesrBehavior").Count == 3);

        Assert.Contains("卡顿", server.Recorded("GetFeedback")[0]);
        Assert.Contains(server.Uploads, u => u.Key.EndsWith("/a.png"));
        Assert.Contains("崩溃", server.Recorded("GetSendBug")[0]);
        Assert.Contains("open", server.Recorded("GetUesrBehavior")[0]);
        Assert.Equal(StringUtils.EncryptionByMD5(picture), filtered["md5"].ToString());
        Assert.Equal("pencil", filtered["style"].ToString());
    }

    [Fact]
    public void AccountChecksAnswerForTheUser()
    {
        LoggedIn();
        StoresManager stores = Controller.stores;
        // EditUserInfo changes the nickname on the server; GetUserInfo then refreshes
        // Constant.USER_BEAN.
        Await<string>(a => stores.EditUserInfo("{\"nickName\":\"新昵称\"}", null, a));
        Output(() => Controller.personalCenter.GetUserInfo(), "GetUserInfo：：");
        Assert.Equal("新昵称", Constant.USER_BEAN.userData.NickName);

        // An unknown activation code is refused with status -1.
        JsonData charge = Decode(Await<string>(a => stores.GetVipCharge("{\"code\":\"UNKNOWN\"}", a)));
        Assert.Equal(-1, (int)charge["status"]);
        Assert.Equal("激活码无效", charge["info"].ToString());
        Assert.Equal(0, (int)Decode(Await<string>(a => stores.VipSet(a)))["isVip"]);
        Assert.Equal("2020-01-01", Decode(Await<string>(a => stores.VipCheck(a)))["vipExpireDate"].ToString());
        Assert.Equal(1, (int)Decode(Await<string>(a => stores.CheckToken(a)))["status"]);

        string token = Constant.NETWORK_TOKEN;
        // The token is renewed on a timer: it is unchanged after 3.9 s, replaced soon after, and
        // the new token still passes CheckToken.
        stores.IntervalGetToken();
        EngineHost.Run(3.9f);
        Assert.Equal(token, Constant.NETWORK_TOKEN);
        Until(() => Constant.NETWORK_TOKEN != token);
        Assert.Equal(1, (int)Decode(Await<string>(a => stores.CheckToken(a)))["status"]);
    }

    [Fact]
    public void TutorialsAndFaqOpenWithTheEncryptedQuery()
    {
        LoggedIn();
        Controller.stores.OpenTutarials();
        Assert.StartsWith(InterfaceConstant.GetUrlTutarials(), EngineHost.LastOpenedUrl);
        using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
        {
            Assert.Contains("使用教程", web.DownloadString(EngineHost.LastOpenedUrl));
            Controller.stores.OpenFAQ();
            Assert.Contains("常见问题", web.DownloadString(EngineHost.LastOpenedUrl));
        }
    }

    [Fact]
    public void NoTokenSendsNothing()
    {
        StandInServer server = LoggedIn();
        string token = Constant.NETWORK_TOKEN;
        // With no token, every call refuses to send.
        Constant.NETWORK_TOKEN = null;
        EngineHost.LastOpenedUrl = null;
        Output(() => Controller.stores.OpenFAQ(), "OpenWebsite token error...");
        Assert.Null(EngineHost.LastOpenedUrl);
        Controller.stores.FeedbackAdd("{}", new List<ImgData>());
        bool edited = false;
        Controller.stores.EditUserInfo("{}", () => edited = true, null);
        Output(() => Controller.stores.SendBug("{}"), "参数不能为空");
        // A full round trip after restoring the token gives any wrongly sent request time to
        // arrive before checking that none did.
        Constant.NETWORK_TOKEN = token;
        Await<string>(a => Controller.stores.CheckToken(a));
        Assert.False(edited);
        Assert.Empty(server.Recorded("GetFeedback"));
    }

    [Fact]
    public void AStatusOtherThan1ChangesNothing()
    {
        // Every reply is status -1.
        SceneAnswering("{\"status\":-1}");
        Transform plans = Find(View + "mainCanvas/userInfoPanel/personal/Plans").transform;
        PersonalCenter.num = 7;
        bool called = false;
        // GetUserInfo fails here, so USER_BEAN stays null.
        Output(() => Controller.tool.ShowUserInfoPanel(), "GetUserInfo：：");
        Output(() =>
        {
            Controller.personalCenter.GetNews(l => called = true);
            Controller.personalCenter.GetGodsList(plans, t => called = true);
            Controller.pointsMirror.GetApiList(l => called = true);
            Controller.pointsMirror.GetApiList(null, null, null, null, null, null, t => called = true);
            Controller.pointsMirror.OrderAdd(1, q => called = true);
        }, "{\"status\":-1}", 5);

        Assert.False(called);
        Assert.Null(Constant.USER_BEAN);
        // PersonalCenter.num and the plan toggles are left as they were.
        Assert.Equal(7, PersonalCenter.num);
        Assert.True(plans.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void AMissingListCallsNothing()
    {
        // Every reply has status 1 but no list.
        SceneAnswering("{\"status\":1}");
        Transform plans = Find(View + "mainCanvas/userInfoPanel/personal/Plans").transform;
        bool called = false;
        Output(() =>
        {
            Controller.personalCenter.GetGodsList(plans, t => called = true);
            Controller.pointsMirror.GetApiList(l => called = true);
            Controller.pointsMirror.GetApiList(null, null, null, null, null, null, t => called = true);
        }, "{\"status\":1}", 3);

        Assert.False(called);
        Assert.True(plans.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void AReplyThatDoesNotDecodeIsIgnored()
    {
        SceneAnswering("{\"status\":1,\"list\":[{\"price\":\"2.00\",\"id\":4}]}");
        // Changing the token after the reply was encrypted means the key no longer matches, so
        // decryption fails and is logged, and GoodsList neither calls back nor throws.
        Constant.NETWORK_TOKEN = "changed";
        bool called = false;
        Output(() => Controller.pointsMirror.GoodsList(p => called = true), "AesDecryptor_Base64 error");

        Assert.False(called);
        Assert.Empty(EngineHost.Exceptions);
    }
}
