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
    public class GL
    {
        public const int LINES = 1;
        public const int QUADS = 2;
        public static void Begin(int mode) { throw new System.NotImplementedException(); }
        public static void Color(Color c) { throw new System.NotImplementedException(); }
        public static void End() { throw new System.NotImplementedException(); }
        public static void LoadPixelMatrix() { throw new System.NotImplementedException(); }
        public static void PopMatrix() { throw new System.NotImplementedException(); }
        public static void PushMatrix() { throw new System.NotImplementedException(); }
        public static void Vertex3(float x, float y, float z) { throw new System.NotImplementedException(); }
    }
}
