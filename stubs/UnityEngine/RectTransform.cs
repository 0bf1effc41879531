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
    public class RectTransform : UnityEngine.Transform
    {
        public Rect rect { get; }
        public Vector2 sizeDelta { get; set; }
    }
}
