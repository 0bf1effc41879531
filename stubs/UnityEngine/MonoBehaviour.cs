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
    public class MonoBehaviour : UnityEngine.Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
        public void CancelInvoke(string methodName) { throw new System.NotImplementedException(); }
        public void Invoke(string methodName, float time) { throw new System.NotImplementedException(); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { throw new System.NotImplementedException(); }
        public void StopCoroutine(Coroutine routine) { throw new System.NotImplementedException(); }
    }
}
