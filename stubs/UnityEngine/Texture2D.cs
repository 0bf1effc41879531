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
    public class Texture2D : UnityEngine.Texture
    {
        public Color GetPixel(int x, int y) { throw new System.NotImplementedException(); }
        public Color[] GetPixels() { throw new System.NotImplementedException(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) { throw new System.NotImplementedException(); }
        public Texture2D(int width, int height) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { }
        public TextureFormat format { get; }
        public void Apply() { throw new System.NotImplementedException(); }
        public void ReadPixels(Rect source, int destX, int destY) { throw new System.NotImplementedException(); }
        public void SetPixel(int x, int y, Color color) { throw new System.NotImplementedException(); }
        public void SetPixels(Color[] colors) { throw new System.NotImplementedException(); }
    }
}
