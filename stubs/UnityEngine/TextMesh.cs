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
    public class TextMesh : UnityEngine.Component
    {
        public Color color { get; set; }
        public TextAnchor anchor { get; set; }
        public string text { get; set; }
    }
}
