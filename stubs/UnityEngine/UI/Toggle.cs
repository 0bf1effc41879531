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
    public partial class Toggle : UnityEngine.UI.Selectable
    {
        public Toggle.ToggleEvent onValueChanged;
        public bool isOn { get; set; }
    }
}
