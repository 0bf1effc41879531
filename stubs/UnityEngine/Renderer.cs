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
    public class Renderer : UnityEngine.Component
    {
        public Material material { get; set; }
        public bool enabled { get; set; }
    }
}
