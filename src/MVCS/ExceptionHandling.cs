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
    public class ExceptionHandling
    {
        public ExceptionHandling() { }
        public void InitEnroll() { throw new System.NotImplementedException(); }
        public void OnDestory() { throw new System.NotImplementedException(); }
    }
}
