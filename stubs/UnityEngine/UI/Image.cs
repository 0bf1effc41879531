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
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }
}
