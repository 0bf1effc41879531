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
    public partial class Button : UnityEngine.UI.Selectable
    {
        public Button.ButtonClickedEvent onClick { get; set; }
    }
}
