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
    public static class Input
    {
        public static Vector3 mousePosition { get; }
        public static bool GetKey(KeyCode key) { throw new System.NotImplementedException(); }
        public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
        public static bool GetKeyUp(KeyCode key) { throw new System.NotImplementedException(); }
        public static bool GetMouseButton(int button) { throw new System.NotImplementedException(); }
        public static bool GetMouseButtonDown(int button) { throw new System.NotImplementedException(); }
        public static bool GetMouseButtonUp(int button) { throw new System.NotImplementedException(); }
        public static float GetAxis(string axisName) { throw new System.NotImplementedException(); }
    }
}
