using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine
{
    public class AssetBundle : UnityEngine.Object
    {
        public Object LoadAsset(string name) { throw new System.NotImplementedException(); }
        public string[] GetAllAssetNames() { throw new System.NotImplementedException(); }
        public void Unload(bool unloadAllLoadedObjects) { throw new System.NotImplementedException(); }
    }
}
