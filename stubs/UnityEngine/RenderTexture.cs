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
    public class RenderTexture : UnityEngine.Texture
    {
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { throw new System.NotImplementedException(); }
        public static RenderTexture active { get; set; }
        public static void ReleaseTemporary(RenderTexture temp) { throw new System.NotImplementedException(); }
    }
}
