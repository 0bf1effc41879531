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
    public static class Mathf
    {
        public static float Abs(float f) { throw new System.NotImplementedException(); }
        public static float Clamp(float value, float min, float max) { throw new System.NotImplementedException(); }
        public static float Max(float a, float b) { throw new System.NotImplementedException(); }
        public static float Pow(float f, float p) { throw new System.NotImplementedException(); }
    }
}
