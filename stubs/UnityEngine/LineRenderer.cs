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
    public class LineRenderer : UnityEngine.Renderer
    {
        public Color endColor { get; set; }
        public Color startColor { get; set; }
        public float endWidth { get; set; }
        public float startWidth { get; set; }
        public int positionCount { get; set; }
        public void SetPosition(int index, Vector3 position) { throw new System.NotImplementedException(); }
    }
}
