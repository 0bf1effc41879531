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

namespace MVCS
{
    public class LoginCanvas : UnityEngine.MonoBehaviour
    {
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
        public void SetSelfRefreshUI(bool value) { throw new System.NotImplementedException(); }
        public void SetTextHint(string text) { throw new System.NotImplementedException(); }
        public void SetUpdatePanel(bool value) { throw new System.NotImplementedException(); }
        public void SetUpdateRefeshWindon(bool value) { throw new System.NotImplementedException(); }
        public void SetUpdateScrollbar(bool value) { throw new System.NotImplementedException(); }
        public void SetUpdateVersions(string version, string info) { throw new System.NotImplementedException(); }
    }
}
