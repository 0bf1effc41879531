using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion.FinalIK
{
    public abstract partial class IKSolver
    {
        public bool initiated { get; private set; }
        public class Point
        {
            public Transform transform;
        }
    }
}
