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
    public class Camera : UnityEngine.Behaviour
    {
        public Ray ScreenPointToRay(Vector3 pos) { throw new System.NotImplementedException(); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public Vector3 WorldToScreenPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public float fieldOfView { get; set; }
        public static Camera main { get; }
    }
}
