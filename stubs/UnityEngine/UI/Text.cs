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
    public class Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get; set; }
    }
}
