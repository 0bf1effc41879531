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

namespace Manager
{
    public class SceneManager : MonoSingleton<Manager.SceneManager>
    {
        public void ReadyLoadScene(string sceneName, Action callback) { throw new System.NotImplementedException(); }
    }
}
