/*
 * On Awake, finds the TxtName text and the PayPanel object. UpdateUserData copies the nickname
 * from Constant.USER_BEAN into that text, and ClosePayPanel hides the pay panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    public class UserInfoPanel : BasePanel
    {
        Text mTxtName;
        GameObject mPayPanel;

        void Awake()
        {
            mTxtName = transform.Find("TxtName").GetComponent<Text>();
            mPayPanel = transform.Find("PayPanel").gameObject;
        }

        public void ClosePayPanel()
        {
            mPayPanel.SetActive(false);
        }

        /// <summary>
        /// Shows the user held in Constant.USER_BEAN.
        /// </summary>
        public void UpdateUserData()
        {
            mTxtName.text = Constant.USER_BEAN.userData.NickName;
        }
    }
}
