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
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { throw new System.NotImplementedException(); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { throw new System.NotImplementedException(); }
    }
}
