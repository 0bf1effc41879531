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
    public class Transform : UnityEngine.Component, System.Collections.IEnumerable
    {
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
        public Quaternion localRotation { get; set; }
        public Quaternion rotation { get; set; }
        public Transform Find(string n) { throw new System.NotImplementedException(); }
        public Transform GetChild(int index) { throw new System.NotImplementedException(); }
        public Transform parent { get; set; }
        public Vector3 InverseTransformPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public Vector3 eulerAngles { get; set; }
        public Vector3 forward { get; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Vector3 position { get; set; }
        public Vector3 right { get; }
        public int childCount { get; }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) { throw new System.NotImplementedException(); }
        public void Rotate(Vector3 eulers, Space relativeTo) { throw new System.NotImplementedException(); }
        public void SetAsFirstSibling() { throw new System.NotImplementedException(); }
        public void SetParent(Transform p) { throw new System.NotImplementedException(); }
        public void SetParent(Transform parent, bool worldPositionStays) { throw new System.NotImplementedException(); }
        public void Translate(Vector3 translation, Space relativeTo) { throw new System.NotImplementedException(); }
    }
}
