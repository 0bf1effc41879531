/*
 * Awake finds every panel, field and button by name under this object and attaches click listeners
 * that call into mLogin. Start then fetches that LoginCommon from the ControllerManager singleton,
 * registers the three panels with it, wires the update window's yes and no buttons, and restores
 * the remembered account. The listeners read mLogin only when clicked, so Start must run before
 * the first click. mCurrentUIPanel is handed to LoginCommon by ref so it can change which panel is
 * current, and Update uses that value to route Tab presses. The public Set methods let other code
 * drive the update window and the WeChat hint.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The login screen: the login, register, forget-password and WeChat panels, and the update
    /// window (a SelfRefresh_UI). Its buttons go to LoginCommon.
    /// </summary>
    public class LoginCanvas : MonoBehaviour
    {
        /// <summary>
        /// This is the panel now in front, starting as the login panel. It is a field rather than a
        /// property so it can be passed by ref to OnRegisterClick, OnForgetPasswordClick and
        /// OnLoginPanelClick.
        /// </summary>
        public GameObject mCurrentUIPanel;
        public InputField mForgetAccount;
        public InputField mForgetPassword;
        public InputField mForgetPasswordTwo;
        public InputField mForgetVerification;
        public InputField mLoginInputPassword;
        public InputField mLoginInputUserName;
        public InputField mRegisterInputAccount;
        public InputField mRegisterInputPassword;
        public InputField mRegisterInputPasswordTwo;
        public InputField mRegisterInputVerificationCode;

        GameObject mLoginPanel;
        GameObject mRegisterPanel;
        GameObject mForgetPanel;
        GameObject mWechatPanel;
        Toggle mLoginToggleRemember;
        Text mWechatHint;
        SelfRefresh_UI mSelfRefreshUI;
        /// <summary>
        /// mLogin is null until Start. Every listener dereferences it when the button is clicked,
        /// not when the listener is added.
        /// </summary>
        LoginCommon mLogin;

        void Awake()
        {
            // Each Find expects the child to exist. A renamed object makes Find return null, and
            // the next access throws NullReferenceException.
            Transform login = transform.Find("LoginPanel");
            Transform register = transform.Find("RegisterPanel");
            Transform forget = transform.Find("ForgetPanel");
            Transform wechat = transform.Find("WechatPanel");
            mLoginPanel = login.gameObject;
            mRegisterPanel = register.gameObject;
            mForgetPanel = forget.gameObject;
            mWechatPanel = wechat.gameObject;
            mCurrentUIPanel = mLoginPanel;
            mSelfRefreshUI = transform.Find("SelfRefresh_UI").GetComponent<SelfRefresh_UI>();

            mLoginInputUserName = Field(login, "InputUserName");
            mLoginInputPassword = Field(login, "InputPassword");
            mLoginToggleRemember = login.Find("ToggleRemember").GetComponent<Toggle>();
            mRegisterInputAccount = Field(register, "InputAccount");
            mRegisterInputVerificationCode = Field(register, "InputVerificationCode");
            mRegisterInputPassword = Field(register, "InputPassword");
            mRegisterInputPasswordTwo = Field(register, "InputPasswordTwo");
            // The coupon field, responsibility toggle and text, QR image and timer texts are
            // locals. They stay reachable only through the closures below that capture them.
            InputField registerCoupon = Field(register, "InputCoupon");
            Toggle responsibility = register.Find("ToggleResponsibility").GetComponent<Toggle>();
            Text responsibilityText = register.Find("TxtResponsibility").GetComponent<Text>();
            mForgetAccount = Field(forget, "InputAccount");
            mForgetVerification = Field(forget, "InputVerification");
            mForgetPassword = Field(forget, "InputPassword");
            mForgetPasswordTwo = Field(forget, "InputPasswordTwo");
            GameObject wechatQRCode = wechat.Find("ImgQRCode").gameObject;
            mWechatHint = wechat.Find("TxtHint").GetComponent<Text>();
            Button registerMsgCode = Btn(register, "BtnMsgCode");
            // The Text child of each message-code button is handed to LoginCommon together with
            // the button itself.
            Text registerTimer = registerMsgCode.transform.Find("Text").GetComponent<Text>();
            Button forgetMsgCode = Btn(forget, "BtnMsgCode");
            Text forgetTimer = forgetMsgCode.transform.Find("Text").GetComponent<Text>();

            // The remember toggle and both field texts are read at click time, so they carry what
            // was typed at that moment.
            Btn(login, "BtnLogin").onClick.AddListener(() => mLogin.OnLoginClick(mLoginToggleRemember.isOn, mLoginInputUserName.text, mLoginInputPassword.text));
            Btn(login, "BtnRegister").onClick.AddListener(() => mLogin.OnRegisterClick(EnumController.LoginPanel.Register, ref mCurrentUIPanel));
            Btn(login, "BtnForget").onClick.AddListener(() => mLogin.OnForgetPasswordClick(EnumController.LoginPanel.Forget, ref mCurrentUIPanel));
            // The panels are swapped directly here instead of through LoginCommon, and
            // mCurrentUIPanel is left unchanged.
            Btn(login, "BtnWechat").onClick.AddListener(() =>
            {
                mLoginPanel.SetActive(false);
                mWechatPanel.SetActive(true);
                mLogin.WechatCode(wechatQRCode);
            });
            // A new empty list is created on every click and passed along with the fixed arguments
            // shown.
            registerMsgCode.onClick.AddListener(() => mLogin.OnRegisterGetMsgCodeClick(registerTimer, registerMsgCode, mRegisterInputAccount, null, 1, new List<int>(), null, null));
            Btn(register, "BtnRegister").onClick.AddListener(() =>
            {
                // RegisterImg_Register runs on every click, before the check. The registration
                // request is sent only while the responsibility toggle is on.
                mLogin.RegisterImg_Register(responsibility, responsibilityText);
                if (responsibility.isOn)
                {
                    mLogin.OnRegisterClick(mRegisterInputPassword, mRegisterInputPasswordTwo, responsibilityText, mRegisterInputAccount, mRegisterInputVerificationCode, registerCoupon);
                }
            });
            Btn(register, "BtnBack").onClick.AddListener(() => mLogin.OnLoginPanelClick(EnumController.LoginPanel.login, ref mCurrentUIPanel));
            forgetMsgCode.onClick.AddListener(() => mLogin.OnGetMsgCodeClick(forgetTimer, forgetMsgCode, mForgetAccount));
            Btn(forget, "BtnReset").onClick.AddListener(() => mLogin.OnResetPwdClick(mForgetAccount, mForgetPassword, mForgetPasswordTwo, mForgetVerification, null));
            Btn(forget, "BtnBack").onClick.AddListener(() => mLogin.OnLoginPanelClick(EnumController.LoginPanel.login, ref mCurrentUIPanel));
            // Going back from WeChat hides that panel, ends the WeChat login in LoginCommon and
            // then shows the login panel through OnPanelClick.
            Btn(wechat, "BtnBack").onClick.AddListener(() =>
            {
                mWechatPanel.SetActive(false);
                mLogin.QuitWechatLogin();
                mLogin.OnPanelClick(EnumController.LoginPanel.login);
            });
        }

        void Start()
        {
            // This runs after Awake has added all listeners. The listeners pick up this reference
            // when clicked.
            mLogin = Singleton<ControllerManager>.Instance.login;
            // The panels are keyed by the LoginPanel members that the register, forget and back
            // buttons pass. The WeChat panel gets no key.
            mLogin.loginPanel[EnumController.LoginPanel.login] = mLoginPanel;
            mLogin.loginPanel[EnumController.LoginPanel.Register] = mRegisterPanel;
            mLogin.loginPanel[EnumController.LoginPanel.Forget] = mForgetPanel;
            mSelfRefreshUI.yesButton.onClick.AddListener(mLogin.BtnRefeshOn);
            mSelfRefreshUI.noButton.onClick.AddListener(mLogin.BtnRefeshOff);
            // This touches only the update window and hides it. The canvas-level SetSelfRefreshUI
            // below is not called here.
            mSelfRefreshUI.SetSelfRefreshUI(false);
            // The remembered account, as StoresManager.SaveLoginData wrote it.
            LoginData data = new LoginData();
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads this as
            // false.
            data.isRemberPassword = PlayerPrefs.GetInt("RemberPassword") == 1;
            data.account = PlayerPrefs.GetString("Account");
            // The password is kept protected for this user; one remembered unprotected before reads as it is.
            string password = PlayerPrefs.GetString("Password");
            // Unprotect uses CurrentUser scope and no entropy, so the text decrypts only for the
            // same Windows user who stored it. Any exception, whether bad Base64 or a failed
            // decrypt, falls through to the catch.
            try
            {
                data.password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                data.password = password;
            }
            // SetLoginData receives the toggle and both fields it should fill from data.
            mLogin.SetLoginData(data, mLoginToggleRemember, mLoginInputUserName, mLoginInputPassword);
        }

        /// <summary>
        /// Tab moves the focus on the panel shown; the update bar follows the download while it shows.
        /// </summary>
        void Update()
        {
            // GetKeyDown is true only in the frame Tab goes down, so holding Tab moves the focus
            // once.
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                if (mCurrentUIPanel == mLoginPanel)
                {
                    mLogin.LoginPanelTab(mLoginInputUserName, mLoginInputPassword);
                }
                else if (mCurrentUIPanel == mRegisterPanel)
                {
                    mLogin.RegisterPanelTab(mRegisterInputAccount, mRegisterInputVerificationCode, mRegisterInputPassword, mRegisterInputPasswordTwo);
                }
                else
                {
                    mLogin.ForgetPasswordPanelTab(mForgetAccount, mForgetVerification, mForgetPassword, mForgetPasswordTwo);
                }
            }
            // activeSelf checks only the scrollbar's own flag, not its parents, so polling
            // continues even while the window is hidden through a parent.
            if (mSelfRefreshUI.scrollbar.gameObject.activeSelf)
            {
                mLogin.UpdateScrollbar(mSelfRefreshUI.scrollbar.gameObject, mSelfRefreshUI.schedule.gameObject);
            }
        }

        /// <summary>
        /// panel.Find also accepts a slash path such as "a/b". A missing child gives null, and
        /// GetComponent then throws.
        /// </summary>
        InputField Field(Transform panel, string name)
        {
            return panel.Find(name).GetComponent<InputField>();
        }

        Button Btn(Transform panel, string name)
        {
            return panel.Find(name).GetComponent<Button>();
        }

        /// <summary>The update window shows or goes; when it goes the login is over, and the login screen goes with it.</summary>
        public void SetSelfRefreshUI(bool value)
        {
            // Passing false also deactivates this canvas, which stops Update and with it the
            // scrollbar polling. Passing true turns the canvas back on.
            mSelfRefreshUI.SetSelfRefreshUI(value);
            gameObject.SetActive(value);
        }

        public void SetTextHint(string text)
        {
            mWechatHint.text = text;
        }

        public void SetUpdatePanel(bool value)
        {
            // This toggles only the refresh panel inside the update window. SetUpdateRefeshWindon
            // toggles the whole window.
            mSelfRefreshUI.refreshPanel.gameObject.SetActive(value);
        }

        public void SetUpdateRefeshWindon(bool value)
        {
            mSelfRefreshUI.gameObject.SetActive(value);
        }

        public void SetUpdateScrollbar(bool value)
        {
            mSelfRefreshUI.SetSchedule(value);
        }

        public void SetUpdateVersions(string version, string info)
        {
            // version is placed inside a fixed prompt asking whether to update, and info replaces
            // the peculiarity text as it is.
            mSelfRefreshUI.versions.text = "有新版本 " + version + " ,是否更新？";
            mSelfRefreshUI.peculiarity.text = info;
        }
    }
}
