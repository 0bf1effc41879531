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
    public class WWW : UnityEngine.CustomYieldInstruction, System.IDisposable
    {
        public override bool keepWaiting => false;
        public AssetBundle assetBundle { get; }
        public Texture2D texture { get; }
        public WWW(string url) { }
        public WWW(string url, WWWForm form) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) { }
        public bool isDone { get; }
        public byte[] bytes { get; }
        public static string EscapeURL(string s) { throw new System.NotImplementedException(); }
        public string error { get; }
        public string text { get; }
        public string url { get; }
        public void Dispose() { throw new System.NotImplementedException(); }
    }
}
