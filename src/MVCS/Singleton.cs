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
    public class Singleton<T> : UnityEngine.MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; }
    }
}
