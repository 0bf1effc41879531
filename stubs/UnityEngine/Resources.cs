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
    public static class Resources
    {
        public static Object Load(string path) { throw new System.NotImplementedException(); }
        public static T Load<T>(string path) where T : Object { throw new System.NotImplementedException(); }
    }
}
