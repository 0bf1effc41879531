using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion.FinalIK
{
    public class IKEffector
    {
        public Quaternion rotation;
        public Transform bone;
        public Vector3 position;
        public bool isEndEffector { get; private set; }
        public float positionWeight;
        public float rotationWeight;
    }
}
