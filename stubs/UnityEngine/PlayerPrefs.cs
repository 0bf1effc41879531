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
    public static class PlayerPrefs
    {
        public static bool HasKey(string key) { throw new System.NotImplementedException(); }
        public static int GetInt(string key) { throw new System.NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
        public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
        public static void Save() { throw new System.NotImplementedException(); }
    }
}
