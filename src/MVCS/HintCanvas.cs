using System;
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The hints over every screen: the error text, the ask window, the notice panel and the toast.
    /// </summary>
    public class HintCanvas : MonoBehaviour
    {
        Text mErrorText;
        GameObject mHintWindow;
        Text mHintContent;
        Button mBtnConfirm;
        Button mBtnCancel;
        Button mBtnClose;
        GameObject mNoticePanel;
        GameObject mToastPanel;
        Text mToastText;

        void Awake()
        {
            mErrorText = transform.Find("ErrorText").GetComponent<Text>();
            mHintWindow = transform.Find("HintWindow").gameObject;
            mHintContent = mHintWindow.transform.Find("Content").GetComponent<Text>();
            mBtnConfirm = mHintWindow.transform.Find("BtnConfirm").GetComponent<Button>();
            mBtnCancel = mHintWindow.transform.Find("BtnCancel").GetComponent<Button>();
            mBtnClose = mHintWindow.transform.Find("BtnClose").GetComponent<Button>();
            mNoticePanel = transform.Find("NoticePanel").gameObject;
            mToastPanel = transform.Find("ToastPanel").gameObject;
            mToastText = mToastPanel.transform.Find("Text").GetComponent<Text>();
        }

        /// <summary>
        /// Shows the error text for time seconds; a newer text restarts the time.
        /// </summary>
        public void ErrorTextShow(string text, float time = 1)
        {
            mErrorText.text = text;
            mErrorText.gameObject.SetActive(true);
            CancelInvoke("HideErrorText");
            Invoke("HideErrorText", time);
        }

        void HideErrorText()
        {
            mErrorText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows or hides the ask window. Each of its buttons closes it, then calls its callback.
        /// </summary>
        public void HintWindo(bool isShow, Action confirm, Action cancel = null, Action close = null, string content = null)
        {
            mHintWindow.SetActive(isShow);
            mHintContent.text = content;
            SetHintButton(mBtnConfirm, confirm);
            SetHintButton(mBtnCancel, cancel);
            SetHintButton(mBtnClose, close);
        }

        void SetHintButton(Button button, Action action)
        {
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                mHintWindow.SetActive(false);
                if (action != null)
                {
                    action();
                }
            });
        }

        public void NoticePanel()
        {
            mNoticePanel.SetActive(true);
        }

        /// <summary>
        /// Shows msg in the toast for time seconds; a newer toast restarts the time.
        /// </summary>
        public void ToastPanelAction(string msg, float time)
        {
            mToastText.text = msg;
            mToastPanel.SetActive(true);
            CancelInvoke("HideToast");
            Invoke("HideToast", time);
        }

        void HideToast()
        {
            mToastPanel.SetActive(false);
        }
    }
}
