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
    public class Sprite : UnityEngine.Object
    {
        public Rect rect { get; }
        public Texture2D texture { get; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { throw new System.NotImplementedException(); }
    }
}
