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
    public class WWWForm
    {
        public WWWForm() { }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { throw new System.NotImplementedException(); }
        public void AddField(string fieldName, int i) { throw new System.NotImplementedException(); }
        public void AddField(string fieldName, string value) { throw new System.NotImplementedException(); }
    }
}
