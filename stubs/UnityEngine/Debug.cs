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
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end) { throw new System.NotImplementedException(); }
        public static void Log(object message) { throw new System.NotImplementedException(); }
        public static void LogError(object message) { throw new System.NotImplementedException(); }
        public static void LogFormat(string format, params object[] args) { throw new System.NotImplementedException(); }
        public static void LogWarning(object message) { throw new System.NotImplementedException(); }
    }
}
