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
    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data) { throw new System.NotImplementedException(); }
        public static byte[] EncodeToJPG(this Texture2D tex) { throw new System.NotImplementedException(); }
        public static byte[] EncodeToPNG(this Texture2D tex) { throw new System.NotImplementedException(); }
    }
}
