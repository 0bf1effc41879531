using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion.FinalIK
{
    public class IKSolverFullBodyBiped : RootMotion.FinalIK.IKSolverFullBody
    {
        public IKEffector leftFootEffector { get; }
        public IKEffector leftHandEffector { get; }
        public IKEffector rightFootEffector { get; }
        public IKEffector rightHandEffector { get; }
    }
}
