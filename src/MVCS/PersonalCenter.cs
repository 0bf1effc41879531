/*
 * Wraps the personal-centre server calls (goods list, orders, payment polling, user info and
 * messages) and turns their replies into UI state. Every reply arrives as JSON with "data" and
 * "seqId" fields, which go through ToolsCommon.DecodeData before being parsed again as JSON.
 * GetGodsList fills pre-built ToggleMoney slots from GetGoodsList and wires them so that only one
 * toggle across all categories is on at a time. The usual purchase order is OrderAdd for an order
 * number, OrderPay with that number for a QR code, then OrderIsPayOk, which polls until payment
 * succeeds and then calls SetState(true) to unlock VIP features across the panels.
 */
using System.Collections.Generic;
using DigitalRubyShared;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;
using MVCS;

namespace MVCS
{
    /// <summary>  
    /// 个人中心  
    /// </summary>  
    public class PersonalCenter
    {
        ///支付类型
        public PayType mPayType;
        /// <summary>
        /// Taken from the ControllerManager singleton in the constructor; every server call and
        /// view update goes through it.
        /// </summary>
        private ControllerManager controller;
        /// <summary>
        /// Scratch reference to the slot being filled in the current GetGodsList loop; after the
        /// loop it points at the last slot filled.
        /// </summary>
        private ToggleMoney toggle;
        /// <summary>
        /// The toggle most recently switched on by the user, set from the listener in GetGodsList.
        /// </summary>
        public ToggleMoney toggleMoney;

        ///未读消息数
        public static int num = 0;
        ///获取消息的回调
        private static System.Action<string> messageCallback;
        ///支付成功
        private static System.Action paySuccessCallback;
        ///弹出支付二维码
        private static System.Action showPayQrCodeCallback;
        ///二维码生成失败
        private static System.Action qrCodeFailedCallback;
        ///直接解锁VIP的回调
        private static System.Action unlockVipCallback;
        /// <summary>
        /// Slots wired by GetGodsList, keyed by the categoryId argument passed to it rather than
        /// each item's own categoryId.
        /// </summary>
        private Dictionary<int, List<ToggleMoney>> toggles = new Dictionary<int, List<ToggleMoney>>();

        public PersonalCenter()
        {
            controller = Singleton<ControllerManager>.Instance;
        }


        /// <summary>
        /// The children of position act as slots, and child i must carry a ToggleMoney. The action
        /// runs with the chosen slot each time the user switches one on.
        /// </summary>
        public void GetGodsList(Transform position, System.Action<ToggleMoney> action, int categoryId = 0)
        {
            Debug.Log("GetGodsList");
            GetGoodsList(list =>
            {
                // Spare slots are hidden. For example, with 5 children and 3 items, children 3 and
                // 4 are hidden and 0 to 2 are filled below; with equal counts nothing is hidden.
                if (position.childCount > list.Count)
                {
                    for (int i = list.Count; i < position.childCount; i++)
                    {
                        position.GetChild(i).gameObject.SetActive(false);
                    }
                }
                else if (list.Count > position.childCount)
                {
                    // More items than slots aborts the whole fill, so the category's list and
                    // listeners stay as they were.
                    Debug.Log("Error ::  后台数据异常");
                    return;
                }

                // The category's list is emptied and rebuilt, so a repeated fetch does not add the
                // same slots twice.
                ClearToggles(categoryId);
                var toggles = GetToggles(categoryId);
                for (int i = 0; i < list.Count; i++)
                {
                    toggle = position.GetChild(i).GetComponent<ToggleMoney>();
                    toggle.gameObject.SetActive(true);
                    Debug.Log(list[i].name + "   " + list[i].price);
                    toggle.txtLabel.text = list[i].name;
                    toggle.txtValue.text = "￥" + list[i].price;
                    toggle.id = list[i].id;
                    toggle.description = list[i].description;
                    toggle.txtOriginal.text = "￥" + list[i].original;
                    // priceOrigin must be numeric text for float.Parse. A value of zero or less
                    // hides the original price, a positive one shows it.
                    if (float.Parse(list[i].original) <= 0)
                    {
                        toggle.txtOriginal.gameObject.SetActive(false);
                    }
                    else
                    {
                        toggle.txtOriginal.gameObject.SetActive(true);
                    }
                    toggle.txtDescription.text = toggle.description;
                    toggle.imgPaht = list[i].imgPath;
                    toggle.categoryId = list[i].categoryId;
                    AddToggles(categoryId, toggle);
                }
                // Only the slots in this category's list get listeners; the loop index is copied
                // so each listener keeps its own slot.
                for (int i = 0; i < toggles.Count; i++)
                {
                    int valueNumber = i;
                    // The listeners of an earlier fetch into the same toggles go first.
                    toggles[valueNumber].toggle.onValueChanged.RemoveAllListeners();
                    toggles[valueNumber].toggle.onValueChanged.AddListener((bool isOn) =>
                    {
                        if (isOn)
                        {
                            Debug.Log(valueNumber);
                            // Turning every other toggle off fires their listeners' off branch,
                            // but the count there never reaches the total because this toggle
                            // stays on.
                            SetToggles(toggles[valueNumber]);
                            toggleMoney = toggles[valueNumber];
                            if (action != null)
                            {
                                action(toggles[valueNumber]);
                            }
                        }
                        else
                        {
                            // Counts this category's toggles that are off; when all are off, the
                            // single-pay button is switched off.
                            int nunNumber = 0;
                            for (int j = 0; j < toggles.Count; j++)
                            {
                                if (!toggles[j].toggle.isOn)
                                {
                                    nunNumber += 1;
                                }
                            }
                            if (nunNumber == toggles.Count)
                            {
                                controller.view.personal.SetBtnOncePay(false);
                            }
                        }
                    });
                }
            }, categoryId);
        }

        private void AddToggles(int categoryId, ToggleMoney toggle)
        {
            List<ToggleMoney> toggles = GetToggles(categoryId);
            toggles.Add(toggle);
        }

        /// <summary>
        /// Creates an empty list on first use of a category, so callers never see a missing key.
        /// </summary>
        private List<ToggleMoney> GetToggles(int categoryId)
        {
            if (!toggles.ContainsKey(categoryId))
            {
                toggles.Add(categoryId, new List<ToggleMoney>());
            }
            return toggles[categoryId];
        }

        private void ClearToggles(int categoryId)
        {
            if (toggles.ContainsKey(categoryId))
            {
                toggles[categoryId].Clear();
            }
        }

        /// <summary>
        /// Switches off every wired toggle in every category except money, which keeps selection
        /// unique across categories.
        /// </summary>
        private void SetToggles(ToggleMoney money)
        {
            foreach (var item in toggles)
            {
                var toggles = item.Value;
                for (int i = 0; i < toggles.Count; i++)
                {
                    if (toggles[i] != money)
                    {
                        toggles[i].toggle.isOn = false;
                    }
                }
            }
        }
        /// <summary>
        /// Switches off every wired toggle; their listeners then run the off branch, which can turn
        /// the single-pay button off.
        /// </summary>
        public void SetToggles()
        {
            foreach (var item in toggles)
            {
                var toggles = item.Value;
                for (int i = 0; i < toggles.Count; i++)
                {
                    // Unity's object truth test skips slots that have been destroyed.
                    if (toggles[i])
                    {
                        toggles[i].toggle.isOn = false;
                    }
                }
            }
        }
        /// <summary>
        /// The action runs only when the decoded status is 1 and a "list" field exists; otherwise
        /// the caller hears nothing.
        /// </summary>
        public void GetGoodsList(System.Action<List<GoodsList>> action, int categoryId = 0)
        {
            Debug.Log("获取商品列表");
            controller.stores.GetGoodsList(list =>
            {
                JsonData jsonData = JsonMapper.ToObject(list);
                string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
                Debug.Log(ret);
                JsonData j = JsonMapper.ToObject(ret);
                if (ToolsCommon.GetJsonInt(j, "status") == 1)
                {
                    if (StringUtils.CheckContains(j, "list"))
                    {
                        List<GoodsList> goodslists = new List<GoodsList>();
                        for (int i = 0; i < j["list"].Count; i++)
                        {
                            GoodsList goodsList = new GoodsList();
                            goodsList.price = ToolsCommon.GetJsonString(j["list"][i], "price");
                            goodsList.name = ToolsCommon.GetJsonString(j["list"][i], "name");
                            goodsList.description = ToolsCommon.GetJsonString(j["list"][i], "description");
                            goodsList.id = ToolsCommon.GetJsonInt(j["list"][i], "id");
                            goodsList.categoryId = ToolsCommon.GetJsonInt(j["list"][i], "categoryId");
                            // The server's priceOrigin and img_active fields map to original and
                            // imgPath; prices stay as text.
                            goodsList.original = ToolsCommon.GetJsonString(j["list"][i], "priceOrigin");
                            goodsList.imgPath = ToolsCommon.GetJsonString(j["list"][i], "img_active");
                            goodslists.Add(goodsList);
                        }
                        if (action != null)
                        {
                            action(goodslists);
                        }
                    }
                }
            }, categoryId);
        }

        /// <summary>
        /// 订单生成
        /// </summary>
        /// <param name="id"></param>
        /// <param name="action"></param>
        public void OrderAdd(int id, System.Action<string> action)
        {
            // Passes 1 as the third argument to stores.OrderAdd and hands the action the "sn"
            // order number without checking the reply status.
            controller.stores.OrderAdd(id, (data) =>
            {
                JsonData jsonData = JsonMapper.ToObject(data);
                string ret = ToolsCommon.DecodeData(jsonData["data"].ToString(), jsonData["seqId"].ToString(), true);
                Debug.Log(ret);
                JsonData j = JsonMapper.ToObject(ret);
                string ordervalue = null;
                ordervalue = ToolsCommon.GetJsonString(j, "sn");
                if (action != null)
                {
                    action(ordervalue);
                }
            }, 1);
        }

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="snValeu"></param>
        /// <param name="action"></param>
        public void OrderPay(string snValeu, System.Action<string, int> action)
        {
            JsonData jsonData = new JsonData();
            jsonData["sn"] = snValeu;
            // The request carries the order number and the current mPayType as its integer value.
            jsonData["payType"] = (int)mPayType;
            controller.stores.OrderPay(jsonData.ToJson(), (data) =>
            {
                JsonData jsonData1 = JsonMapper.ToObject(data);
                string ret = ToolsCommon.DecodeData(jsonData1["data"].ToString(), jsonData1["seqId"].ToString(), true);
                Debug.Log(ret);
                JsonData j = JsonMapper.ToObject(ret);
                string qrcode = null;
                qrcode = ToolsCommon.GetJsonString(j, "qrcode");
                // The reply must hold payType as integer text or int.Parse throws and the action
                // never runs.
                int payType = int.Parse(j["payType"].ToString());
                if (action != null)
                {
                    action(qrcode, payType);
                }
            });
        }

        /// <summary>
        /// 订单是否支付
        /// </summary>
        /// <param name="snValeu"></param>
        /// <param name="objActive"></param>
        /// <param name="action"></param>
        public void OrderIsPayOk(string snValeu, GameObject objActive, System.Action action)
        {
            JsonData jsonData = new JsonData();
            jsonData["sn"] = snValeu;
            Debug.Log(jsonData.ToJson());
            // On payOK 1 the VIP flag is set and features are unlocked; on any other value it
            // checks again after ToolsCommon.DelayedTime(3), but only while objActive is active,
            // so hiding that object ends the polling.
            controller.stores.OrderIsPayOk(jsonData.ToJson(), (data) =>
            {
                JsonData jsonData1 = JsonMapper.ToObject(data);
                string ret = ToolsCommon.DecodeData(jsonData1["data"].ToString(), jsonData1["seqId"].ToString(), true);
                Debug.LogError("OrderIsPayOk::" + ret);
                JsonData j = JsonMapper.ToObject(ret);
                int payok = 0;
                payok = ToolsCommon.GetJsonInt(j, "payOK");
                Debug.Log(payok);
                if (payok == 1)
                {
                    Debug.Log("支付成功");
                    PublicAttribute.IsDredgeVip = true;
                    SetState(true);
                    if (action != null)
                    {
                        action();
                    }
                }
                else
                {
                    if (objActive.activeSelf)
                    {
                        ToolsCommon.DelayedTime(3, () =>
                        {
                            OrderIsPayOk(snValeu, objActive, action);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// 获取个人信息
        /// </summary>
        public void GetUserInfo()
        {
            // The raw reply, not decoded here, replaces Constant.USER_BEAN, which
            // SetDredgeUpdateVip later reads for the nickname.
            controller.stores.GetUserInfo((data) =>
            {
                Debug.Log("GetUserInfo：：" + data);
                Constant.USER_BEAN = new UserBean(data);
                Debug.Log(Constant.USER_BEAN.userData.VipExpireDate);
            });
        }

        /// <summary>
        /// 获取消息列表
        /// </summary>
        /// <param name="action"></param>
        /// <param name="tpe">-1全部，0新消息</param>
        public void GetNews(System.Action<List<NewsList>> action, int tpe = -1)
        {
            // Updates the static num with unreadCount and converts createTime into yyyy-MM-dd
            // text. The "list" field must be present when status is 1.
            controller.stores.GetMsgList(JsonUtils.GetMsgParameter(tpe), (data) =>
            {
                JsonData jsonData1 = JsonMapper.ToObject(data);
                string ret = ToolsCommon.DecodeData(jsonData1["data"].ToString(), jsonData1["seqId"].ToString(), true);
                Debug.Log("全部消息 :" + ret);
                JsonData j = JsonMapper.ToObject(ret);
                if (ToolsCommon.GetJsonInt(j, "status") == 1)
                {
                    int unread = int.Parse(j["unreadCount"].ToString());
                    Debug.Log("unreadCount:" + unread);
                    num = unread;
                    List<NewsList> newsList = new List<NewsList>();
                    for (int i = 0; i < j["list"].Count; i++)
                    {
                        NewsList news = new NewsList();
                        news.title = ToolsCommon.GetJsonString(j["list"][i], "title");
                        news.type = ToolsCommon.GetJsonString(j["list"][i], "type");
                        news.content = ToolsCommon.GetJsonString(j["list"][i], "content");
                        news.id = ToolsCommon.GetJsonInt(j["list"][i], "id");
                        news.createTime = TimeStamp.GetTime(ToolsCommon.GetJsonString(j["list"][i], "createTime")).ToString("yyyy-MM-dd");
                        news.isRead = ToolsCommon.GetJsonInt(j["list"][i], "isRead");
                        newsList.Add(news);
                    }
                    if (action != null)
                    {
                        action(newsList);
                    }
                }
            });
        }

        /// <summary>
        /// 已读消息
        /// </summary>
        /// <param name="msgId"></param>
        public void ReadMsg(long msgId)
        {
            // The message id is written straight into the JSON text, giving for example
            // {"mid":42}; there is no reply callback.
            string msg = "{\"mid\":" + msgId + "}";
            controller.stores.MsgRead(msg);
        }

        /// <summary>
        /// 升级vip成功设置
        /// </summary>
        public void SetState(bool state)
        {
            Debug.Log("!!!!!!!!!!!!!!!!!::" + state);
            // The expiry text is refreshed only if the toolbar's text object is assigned. The
            // state then goes to the brush, focus, depth, export, filter and person-item controls.
            if (controller.view.toolBarPanel.VipDayText)
            {
                controller.view.toolBarPanel.VipDayText.text = controller.view.personal.GetTxtVipExpire();
            }
            controller.view.twoDBrushPanel.SetStartBrushTroggleState(state);
            controller.view.focusPressPanel.SetUpdataFoucsState(state);
            controller.view.leftPanel.SetUpdataDepthState(state);
            controller.controllerCommon.ExportFilterAndStoryShootModeIsLookState(state);
            // The export lock is changed only when PublicAttribute.isABVersions is set.
            if (PublicAttribute.isABVersions)
            {
                controller.controllerCommon.mExportIsLockState(state);
            }
            
            controller.controllerCommon.RightPanekPersonItemState(state);
            
            // Runs last, after every lock has been updated.
            controller.newScene.DownloadRefresh();
        }

        /// <summary>
        /// 非VIP用户数据升级
        /// </summary>
        /// <param name="value"></param>
        public void DredgeUpdateVip(string value)
        {
            // Shows a prompt ending "requires the professional version, upgrade?" with value in
            // front. The first callback opens the user panel and starts the upgrade, and the other
            // two do nothing.
            controller.view.hintCanvas.HintWindo(true, () =>
            {
                controller.tool.ShowUserInfoPanel();
                controller.view.personal.GetUpgradeVip();
            }, () =>
            {
            }, () =>
            {
            },value+ "需要专业版才能使用，是否升级?");
        }
        public void SetDredgeUpdateVip(bool isVip)
        {
            // isVip true asks an expired VIP to renew, and false tells a trial user to open VIP.
            // Constant.USER_BEAN must already be loaded.
            string vipState = "尊敬的 " + Constant.USER_BEAN.userData.NickName;
            if (isVip)
            {
                vipState += " 用户您的vip已到期，是否续费？";
            }
            else
            {
                vipState += " 用户您的试用期已过，是否开通vip？";
            }
            controller.view.hintCanvas.HintWindo(true, () =>
            {
                controller.tool.ShowUserInfoPanel();
                controller.view.personal.GetUpgradeVip();
            }, () =>
            {
            }, () =>
            {
            }, vipState);
        }
    }
}
