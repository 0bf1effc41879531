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
    public static class Screen
    {
        public static Resolution currentResolution { get; }
        public static void SetResolution(int width, int height, bool fullscreen) { throw new System.NotImplementedException(); }
    }
}
