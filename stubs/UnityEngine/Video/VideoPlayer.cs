using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine.Video
{
    public class VideoPlayer : UnityEngine.Behaviour
    {
        public string url { get; set; }
        public void Pause() { throw new System.NotImplementedException(); }
    }
}
