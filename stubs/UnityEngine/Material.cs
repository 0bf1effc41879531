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
    public class Material : UnityEngine.Object
    {
        public bool SetPass(int pass) { throw new System.NotImplementedException(); }
    }
}
