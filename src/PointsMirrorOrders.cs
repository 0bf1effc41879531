/*
 * Drives one purchase and export-permission flow and loads announcement data. GoodsList records
 * the goods id, and OrderAdd uses that id to create an order whose "sn" goes into snValeu before
 * it chains straight into OrderPay. OrderIsPayOk and ClientAuthStart both read snValeu, and
 * ClientAuthStart stores authSN, which ClientAuthEnd then needs. The calls must therefore run in
 * that order, since each reads a field the one before it sets. The two GetApiList overloads fetch
 * the same announcement list, either writing it straight into supplied UI controls or returning it
 * sorted by weight.
 */
using System.Collections.Generic;
using DigitalRubyShared;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;
using MVCS;
using UnityEngine.Video;

//购买商品
public class PointsMirrorOrders 
{
    /// <summary>
    /// Obtained from the ControllerManager singleton in the constructor.
    /// </summary>
    private ControllerManager controller;
    private PayType mPayType;
    /// <summary>
    /// Set by GoodsList and read by OrderAdd, so GoodsList has to succeed first.
    /// </summary>
    private int goodesId;
    /// <summary>
    /// Order number from OrderAdd, used by OrderPay, OrderIsPayOk and ClientAuthStart.
    /// </summary>
    private string snValeu;
    /// <summary>
    /// Permission number from ClientAuthStart, needed by ClientAuthEnd.
    /// </summary>
    private string authSN;

    public PointsMirrorOrders()
    {
        controller = Singleton<ControllerManager>.Instance;
    }
    //获取套餐列表
    public void GoodsList(System.Action<float> action)
    {
        // Requests goods for category 1. The action runs once per listed item, and
        // PublicAttribute.price and goodesId end up holding the last item's values.
        controller.stores.GetGoodsList((data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            // A null decode result stops here before any JSON parsing.
            if (ret == null)
            {
                return;
            }
            JsonData j = JsonMapper.ToObject(ret);
            if (ToolsCommon.GetJsonInt(j, "status").Equals(1))
            {
                for (int i = 0; i < j["list"].Count; i++)
                {
                    float price = ToolsCommon.GetJsonFloat(j["list"][i], "price");
                    PublicAttribute.price = price;
                    goodesId = ToolsCommon.GetJsonInt(j["list"][i], "id");
                    if (action != null)
                    {
                        action(price);
                    }
                }
            }
        }, 1);
    }

    /// <summary>
    /// 订单生成
    /// </summary>
    /// <param name="number"></param>
    /// <param name="action"></param>
    public void OrderAdd(int number, System.Action<string> action)
    {
        // number goes through as the third argument to stores.OrderAdd. On status 1 the order
        // number is stored and OrderPay starts at once, so the action receives the QR code, not
        // the order number.
        controller.stores.OrderAdd(goodesId, (data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            if (ToolsCommon.GetJsonInt(j, "status").Equals(1))
            {
                snValeu = ToolsCommon.GetJsonString(j, "sn");
                OrderPay(action);
            }
        }, number);
    }

    /// <summary>
    /// 订单支付
    /// </summary>
    /// <param name="action"></param>
    public void OrderPay(System.Action<string> action)
    {
        JsonData jsonData = new JsonData();
        // Sends the stored order number with mPayType's integer value; the action gets the reply's
        // "qrcode" text.
        jsonData["sn"] = snValeu;
        jsonData["payType"] = (int)mPayType;
        controller.stores.OrderPay(jsonData.ToJson(), (data) =>
        {
            JsonData jsonData1 = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData1["data"].ToString(), jsonData1["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            string qrcode = null;
            qrcode = ToolsCommon.GetJsonString(j, "qrcode");
            if (action != null)
            {
                action(qrcode);
            }
        });
    }

    /// <summary>
    /// 订单是否支付
    /// </summary>
    /// <param name="action"></param>
    public void OrderIsPayOk(System.Action action)
    {
        JsonData jsonData = new JsonData();
        jsonData["sn"] = snValeu;
        Debug.Log(jsonData.ToJson());
        // Calls the action on payOK 1; otherwise it asks again after ToolsCommon.DelayedTime(3)
        // and repeats until the server reports payment.
        controller.stores.OrderIsPayOk(jsonData.ToJson(), (data) =>
        {
            JsonData jsonData1 = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData1["data"].ToString(), jsonData1["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            int payok = 0;
            payok = ToolsCommon.GetJsonInt(j, "payOK");
            Debug.Log(payok);
            if (payok == 1)
            {
                Debug.Log("支付成功");
                if (action != null)
                {
                    action();
                }

            }
            else
            {
                // Each retry sends the same snValeu, so the stored order number must not change
                // while polling.
                ToolsCommon.DelayedTime(3, () =>
                {
                    OrderIsPayOk(action);
                });
            }
        });
    }

    /// <summary>
    /// 开启客户端权限
    /// </summary>
    public void ClientAuthStart()
    {
        // Status 1 stores authSN for ClientAuthEnd. Status -1 shows a non-empty "msg" as a toast,
        // and other statuses do nothing.
        controller.stores.GetCllentAuthStart(snValeu, (data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            int status = ToolsCommon.GetJsonInt(j, "status");
            if (status.Equals(1))
            {
                authSN = ToolsCommon.GetJsonString(j, "authSN");
            }
            else if (status.Equals(-1))
            {
                string msg = ToolsCommon.GetJsonString(j, "msg");
                if (!msg.Equals(null) && !msg.Equals(string.Empty))
                {
                    controller.view.hintCanvas.ToastPanelAction(msg, 2);
                }
            }
        });
    }

    /// <summary>
    /// 关闭客户端权限
    /// </summary>
    public void ClientAuthEnd()
    {
        // Sends the authSN from ClientAuthStart and handles statuses the same way: 1 logs
        // completion, -1 toasts "msg".
        controller.stores.GetCllentAuthEnd(authSN, (data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            int status = ToolsCommon.GetJsonInt(j, "status");
            if (status.Equals(1))
            {
                Debug.Log("导出完成！");
            }
            else if (status.Equals(-1))
            {
                string msg = ToolsCommon.GetJsonString(j, "msg");
                if (!msg.Equals(null) && !msg.Equals(string.Empty))
                {
                    controller.view.hintCanvas.ToastPanelAction(msg, 2);
                }
            }
        });
    }

    /// <summary>
    /// One announcement entry: type picks how it is shown, weight orders it, and img0 to img5 and
    /// video are the optional media.
    /// </summary>
    public class NoticeData
    {
        public int weight;
        public int type;
        public string title;
        public int id;
        public string img0;
        public string img1;
        public string img2;
        public string img3;
        public string img4;
        public string img5;
        public string video;
        public string content;
    }

    /// <summary>
    /// objList must hold at least four buttons, one per type 0 to 3. Each entry fills the controls
    /// for its type, so a later entry of the same type overwrites an earlier one.
    /// </summary>
    public void GetApiList(List<Button> objList, Image image,List<Image> images, Text text, VideoPlayer video, Text text1, System.Action<int> action)
    {
        controller.stores.GetApilist((data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            Debug.Log(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            int status = ToolsCommon.GetJsonInt(j, "status");
            // Stays -1 unless an entry of type 0 to 3 appears; otherwise it takes the first such
            // entry's type. The action receives this only when status is 1 and "list" exists.
            int targetType = -1;
            if (status.Equals(1))
            {
                if (StringUtils.CheckContains(j, "list"))
                {
                    for (int i = 0; i < j["list"].Count; i++)
                    {
                        int type = ToolsCommon.GetJsonInt(j["list"][i], "type");
                        switch (type)
                        {
                            //分镜上线
                            case 0:
                                if (targetType.Equals(-1))
                                {
                                    targetType = 0;
                                }
                                Debug.Log("分镜大师上线公告");
                                string storyImg = ToolsCommon.GetJsonString(j["list"][i], "img0");
                                string storyTitle = ToolsCommon.GetJsonString(j["list"][i], "title");
                                controller.imageLoader.LoadFrom(storyImg, image);
                                objList[0].GetComponentInChildren<Text>().text = storyTitle;
                                objList[0].gameObject.SetActive(true);
                                break;
                            //新场景上线
                            case 1:
                                if (targetType.Equals(-1))
                                {
                                    targetType = 1;
                                }
                                Debug.Log("新场景上新公告");
                                string sceneImg0 = ToolsCommon.GetJsonString(j["list"][i], "img0");
                                string sceneImg1 = ToolsCommon.GetJsonString(j["list"][i], "img1");
                                string sceneImg2 = ToolsCommon.GetJsonString(j["list"][i], "img2");
                                string sceneImg3 = ToolsCommon.GetJsonString(j["list"][i], "img3");
                                string sceneImg4 = ToolsCommon.GetJsonString(j["list"][i], "img4");
                                string sceneImg5 = ToolsCommon.GetJsonString(j["list"][i], "img5");
                                string sceneTitle = ToolsCommon.GetJsonString(j["list"][i], "title");
                                string sceneContent = ToolsCommon.GetJsonString(j["list"][i], "content");
                                // Scene images load only when at least five Image slots exist; the
                                // sixth loads only if a sixth slot exists.
                                if (images.Count >= 5)
                                {
                                    if (sceneImg0 != null && !sceneImg0.Equals(null) && !sceneImg0.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg0, images[0]);
                                        images[0].gameObject.SetActive(true);
                                    }
                                    if (sceneImg1 != null && !sceneImg1.Equals(null) && !sceneImg1.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg1, images[1]);
                                        images[1].gameObject.SetActive(true);
                                    }
                                    if (sceneImg2 != null && !sceneImg2.Equals(null) && !sceneImg2.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg2, images[2]);
                                        images[2].gameObject.SetActive(true);
                                    }
                                    if (sceneImg3 != null && !sceneImg3.Equals(null) && !sceneImg3.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg3, images[3]);
                                        images[3].gameObject.SetActive(true);
                                    }
                                    if (sceneImg4 != null && !sceneImg4.Equals(null) && !sceneImg4.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg4, images[4]);
                                        images[4].gameObject.SetActive(true);
                                    }
                                    if (images.Count > 5 && sceneImg5 != null && !sceneImg5.Equals(null) && !sceneImg5.Equals(string.Empty))
                                    {
                                        controller.imageLoader.LoadFrom(sceneImg5, images[5]);
                                        images[5].gameObject.SetActive(true);
                                    }
                                }
                                
                                text.text = sceneContent;
                                objList[1].GetComponentInChildren<Text>().text = sceneTitle;
                                objList[1].gameObject.SetActive(true);
                                break;
                            //新功能
                            case 2:
                                if (targetType.Equals(-1))
                                {
                                    targetType = 2;
                                }
                                Debug.Log("新功能上线");
                                string storyVideo = ToolsCommon.GetJsonString(j["list"][i], "video");
                                // The URL is set and playback paused, so the feature video does
                                // not start on its own.
                                video.url = storyVideo;
                                video.Pause();
                                string storyVideoTitle = ToolsCommon.GetJsonString(j["list"][i], "title");
                                objList[2].GetComponentInChildren<Text>().text = storyVideoTitle;
                                objList[2].gameObject.SetActive(true);
                                break;
                            //开发者
                            case 3:
                                if (targetType.Equals(-1))
                                {
                                    targetType = 3;
                                }
                                Debug.Log("开发者的信");
                                string devContent = ToolsCommon.GetJsonString(j["list"][i], "content");
                                text1.text = devContent;
                                string devTitle = ToolsCommon.GetJsonString(j["list"][i], "title");
                                objList[3].GetComponentInChildren<Text>().text = devTitle;
                                objList[3].gameObject.SetActive(true);
                                break;
                        }
                    }
                    if (action != null)
                    {
                        action(targetType);
                    }
                }
            }
        });
    }

    /// <summary>
    /// The same list as the other overload, returned as NoticeData objects ordered by weight; the
    /// action runs only for status 1 with a "list" field.
    /// </summary>
    public void GetApiList(System.Action<List<NoticeData>> action)
    {
        controller.stores.GetApilist((data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            Debug.Log(data);
            string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
            Debug.Log(ret);
            JsonData j = JsonMapper.ToObject(ret);
            if (ToolsCommon.GetJsonInt(j, "status").Equals(1))
            {
                List<NoticeData> notices = new List<NoticeData>();
                if (StringUtils.CheckContains(j, "list"))
                {
                    for (int i = 0; i < j["list"].Count; i++)
                    {
                        NoticeData notice = new NoticeData();
                        notice.id = ToolsCommon.GetJsonInt(j["list"][i], "id");
                        notice.weight = ToolsCommon.GetJsonInt(j["list"][i], "weight");
                        notice.title = ToolsCommon.GetJsonString(j["list"][i], "title");
                        notice.type = ToolsCommon.GetJsonInt(j["list"][i], "type");
                        notice.img0 = ToolsCommon.GetJsonString(j["list"][i], "img0");
                        notice.img1 = ToolsCommon.GetJsonString(j["list"][i], "img1");
                        notice.img2 = ToolsCommon.GetJsonString(j["list"][i], "img2");
                        notice.img3 = ToolsCommon.GetJsonString(j["list"][i], "img3");
                        notice.img4 = ToolsCommon.GetJsonString(j["list"][i], "img4");
                        notice.img5 = ToolsCommon.GetJsonString(j["list"][i], "img5");
                        notice.video = ToolsCommon.GetJsonString(j["list"][i], "video");
                        notice.content = ToolsCommon.GetJsonString(j["list"][i], "content");
                        notices.Add(notice);
                    }
                    if (action != null)
                    {
                        action(SelectSort(notices));
                    }
                }
            }
        });
    }
    /// <summary>
    /// Selection sort, in place and returned as the same list. Weights [1,3,2] become [3,1,2] at
    /// i=0, then [3,2,1] at i=1.
    /// </summary>
    private List<NoticeData> SelectSort(List<NoticeData> notices)
    {
        //按权重从大到小排序
        for (int i = 0; i < notices.Count - 1; i++)
        {
            int maxValue = notices[i].weight;
            int maxIndex = i;
            for (int j = i + 1; j < notices.Count; j++)
            {
                // A strict comparison means that among equal weights the first one found is picked
                // for each position; the order of equal entries can still change through swaps.
                if (notices[j].weight > maxValue)
                {
                    maxValue = notices[j].weight;
                    maxIndex = j;
                }
            }
            if (maxIndex != i)
            {
                NoticeData noticeData = notices[i];
                notices[i] = notices[maxIndex];
                notices[maxIndex] = noticeData;
            }
        }
        return notices;
    }
}
