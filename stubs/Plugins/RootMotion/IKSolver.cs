// Stands in for Final IK's IKSolver: the base of the solvers, with its bone points and chain nodes.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public abstract class IKSolver
    {
        public bool initiated { get; protected set; }

        public class Point
        {
            public Transform transform;
        }

        public class Node : Point
        {
        }
    }
}
