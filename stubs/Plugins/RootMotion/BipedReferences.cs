// Stands in for Final IK's BipedReferences: the bones of a biped rig.
using UnityEngine;

namespace RootMotion
{
    /// <summary>
    /// Lacks Final IK's root, pelvis and eyes fields.
    /// </summary>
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
