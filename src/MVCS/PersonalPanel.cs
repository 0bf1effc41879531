using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The user's VIP part of the user panel: expiry date, AI balance, one-time pay and upgrade.
    /// </summary>
    public class PersonalPanel : MonoBehaviour
    {
        Text mTxtVipExpire;
        GameObject mImageAIBalance;
        Text mTxtAIBalance;
        Button mBtnOncePay;
        GameObject mUpgradeVip;

        void Awake()
        {
            mTxtVipExpire = transform.Find("TxtVipExpire").GetComponent<Text>();
            mImageAIBalance = transform.Find("ImageAIBalance").gameObject;
            mTxtAIBalance = mImageAIBalance.transform.Find("TxtAIBalance").GetComponent<Text>();
            mBtnOncePay = transform.Find("BtnOncePay").GetComponent<Button>();
            mUpgradeVip = transform.Find("UpgradeVip").gameObject;
        }

        public string GetTxtVipExpire()
        {
            return mTxtVipExpire.text;
        }

        public void GetUpgradeVip()
        {
            mUpgradeVip.SetActive(true);
        }

        public void SetBtnOncePay(bool value)
        {
            mBtnOncePay.interactable = value;
        }

        /// <summary>
        /// Shows the AI balance image with the user's balance.
        /// </summary>
        public void SetImageAIBalance(UserBean.UserData userData)
        {
            mTxtAIBalance.text = userData.AiBalance.ToString();
            mImageAIBalance.SetActive(true);
        }

        public void SetVip(UserBean.UserData userData)
        {
            mTxtVipExpire.text = userData.VipExpireDate;
        }
    }
}
