using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RootMotion.FinalIK
{
    public class FBIKChain
    {
        public IKSolver.Node[] nodes;
    }
}
