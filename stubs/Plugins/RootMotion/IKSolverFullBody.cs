using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion.FinalIK
{
    public class IKSolverFullBody : RootMotion.FinalIK.IKSolver
    {
        public FBIKChain[] chain;
        public IKEffector[] effectors;
        public int iterations;
    }
}
