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
    public class ModeManager : UnityEngine.MonoBehaviour
    {
        public GameObject m_ObjectPool;
        public void SaveScene() { throw new System.NotImplementedException(); }
        public void TypeInit() { throw new System.NotImplementedException(); }
    }
}
