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
    public class GameObject : UnityEngine.Object
    {
        public GameObject gameObject { get; }
        public GameObject() { }
        public GameObject(string name) { }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponent<T>() { throw new System.NotImplementedException(); }
        public Transform transform { get; }
        public bool activeSelf { get; }
        public int layer { get; set; }
        public static GameObject CreatePrimitive(PrimitiveType type) { throw new System.NotImplementedException(); }
        public static GameObject Find(string name) { throw new System.NotImplementedException(); }
        public string tag { get; set; }
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
    }
}
