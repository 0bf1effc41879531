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
    public class Texture : UnityEngine.Object
    {
        public virtual int height { get; set; }
        public virtual int width { get; set; }
    }
}
