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
    public class ConfigurationOptions
    {
        public ConfigurationOptions() { }
        public void DontSync(bool isSet) { throw new System.NotImplementedException(); }
        public void SetAmbient(bool isSet) { throw new System.NotImplementedException(); }
        public void SetLight(Light light, bool isSet) { throw new System.NotImplementedException(); }
        public void SetShadowType(Light light, bool isSet) { throw new System.NotImplementedException(); }
    }
}
