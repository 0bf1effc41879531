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
    public struct Vector3
    {
        public Vector3 normalized => default(Vector3);
        public Vector3(float x, float y, float z) : this() { }
        public float x;
        public float y;
        public float z;
        public static Vector3 down { get; }
        public static Vector3 one { get; }
        public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 up { get; }
        public static Vector3 zero { get; }
        public static float Distance(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { throw new System.NotImplementedException(); }
    }
}
