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
    public struct Vector2
    {
        public Vector2(float x, float y) : this() { }
        public float x;
        public float y;
        public static Vector2 operator *(float d, Vector2 a) { throw new System.NotImplementedException(); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 zero { get; }
        public static implicit operator Vector3(Vector2 v) { throw new System.NotImplementedException(); }
        public static float Distance(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { throw new System.NotImplementedException(); }
    }
}
