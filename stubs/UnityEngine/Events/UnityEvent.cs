using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine.Events
{
    public class UnityEvent : UnityEngine.Events.UnityEventBase
    {
        public void AddListener(UnityAction call) { throw new System.NotImplementedException(); }
        public void RemoveAllListeners() { throw new System.NotImplementedException(); }
    }
}
