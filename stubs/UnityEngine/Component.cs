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
    public class Component : UnityEngine.Object
    {
        public GameObject gameObject { get; }
        public T GetComponent<T>() { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() { throw new System.NotImplementedException(); }
        public Transform transform { get; }
        public string tag { get; set; }
    }
}
