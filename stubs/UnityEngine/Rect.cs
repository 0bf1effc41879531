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
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) : this() { }
        public float height { get; set; }
        public float width { get; set; }
        public float xMin { get; set; }
        public float yMin { get; set; }
    }
}
