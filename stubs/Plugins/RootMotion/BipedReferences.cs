using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion
{
    public class BipedReferences
    {
        public Transform head;
        public Transform leftCalf;
        public Transform leftFoot;
        public Transform leftForearm;
        public Transform leftHand;
        public Transform leftThigh;
        public Transform leftUpperArm;
        public Transform rightCalf;
        public Transform rightFoot;
        public Transform rightForearm;
        public Transform rightHand;
        public Transform rightThigh;
        public Transform rightUpperArm;
        public Transform[] spine;
    }
}
