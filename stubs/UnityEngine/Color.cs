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
    public struct Color
    {
        public Color(float r, float g, float b, float a) : this() { }
        public float a;
        public float b;
        public float g;
        public float r;
        public static Color blue { get; }
        public static Color green { get; }
        public static Color white { get; }
        public static Color Lerp(Color a, Color b, float t) { throw new System.NotImplementedException(); }
    }
}
