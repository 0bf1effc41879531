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
    public class Object
    {
        public static Object Instantiate(Object original) { throw new System.NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
        public static T Instantiate<T>(T original) where T : Object { throw new System.NotImplementedException(); }
        public static bool operator !=(Object x, Object y) { throw new System.NotImplementedException(); }
        public static bool operator ==(Object x, Object y) { throw new System.NotImplementedException(); }
        public static void Destroy(Object obj) { throw new System.NotImplementedException(); }
        public static T FindObjectOfType<T>() where T : Object { throw new System.NotImplementedException(); }
        public string name { get; set; }
    }
}
