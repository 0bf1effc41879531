using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RTEditor
{
    public class MonoSingletonBase<T> : UnityEngine.MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; }
    }
}
