using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine.UI
{
    public class InputField : UnityEngine.UI.Selectable
    {
        public bool isFocused { get; }
        public string text { get; set; }
        public void ActivateInputField() { throw new System.NotImplementedException(); }
    }
}
