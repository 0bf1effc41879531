using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace eWolfFences
{
    public class FeatureBase : UnityEngine.MonoBehaviour
    {
        public void DrawUI() { throw new System.NotImplementedException(); }
    }
}
