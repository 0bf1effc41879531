using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using MVCS;
using Manager;
using Tools;
using Object = UnityEngine.Object;

public static class InterfaceConstant
{
    public static string CheckToken() { throw new System.NotImplementedException(); }
    public static string DataStoreAdd() { throw new System.NotImplementedException(); }
    public static string DataStoreDelete() { throw new System.NotImplementedException(); }
    public static string DataStoreList() { throw new System.NotImplementedException(); }
    public static string DataStoreUpdate() { throw new System.NotImplementedException(); }
    public static string GetApilist() { throw new System.NotImplementedException(); }
    public static string GetAssetCategory() { throw new System.NotImplementedException(); }
    public static string GetAssets() { throw new System.NotImplementedException(); }
    public static string GetCoupon() { throw new System.NotImplementedException(); }
    public static string GetEditUserInfo() { throw new System.NotImplementedException(); }
    public static string GetEndTheendtxport() { throw new System.NotImplementedException(); }
    public static string GetFeedback() { throw new System.NotImplementedException(); }
    public static string GetGoodsList() { throw new System.NotImplementedException(); }
    public static string GetLog() { throw new System.NotImplementedException(); }
    public static string GetMsgCode() { throw new System.NotImplementedException(); }
    public static string GetMsgList() { throw new System.NotImplementedException(); }
    public static string GetMsgRead() { throw new System.NotImplementedException(); }
    public static string GetOrderAdd() { throw new System.NotImplementedException(); }
    public static string GetOrderIsPayOk() { throw new System.NotImplementedException(); }
    public static string GetOrderPay() { throw new System.NotImplementedException(); }
    public static string GetRegister() { throw new System.NotImplementedException(); }
    public static string GetResetPwd() { throw new System.NotImplementedException(); }
    public static string GetSelfRefresh() { throw new System.NotImplementedException(); }
    public static string GetSendBug() { throw new System.NotImplementedException(); }
    public static string GetSingleResource() { throw new System.NotImplementedException(); }
    public static string GetStartExportfunction() { throw new System.NotImplementedException(); }
    public static string GetStatistics() { throw new System.NotImplementedException(); }
    public static string GetToken() { throw new System.NotImplementedException(); }
    public static string GetUesrBehavior() { throw new System.NotImplementedException(); }
    public static string GetUrlFAQ() { throw new System.NotImplementedException(); }
    public static string GetUrlTutarials() { throw new System.NotImplementedException(); }
    public static string GetUserInfo() { throw new System.NotImplementedException(); }
    public static string GetVipCharge() { throw new System.NotImplementedException(); }
    public static string GetWechatCode() { throw new System.NotImplementedException(); }
    public static string GetWechatLogin() { throw new System.NotImplementedException(); }
    public static string ImageFilter() { throw new System.NotImplementedException(); }
    public static string VipCheck() { throw new System.NotImplementedException(); }
    public static string VipSet() { throw new System.NotImplementedException(); }
}
