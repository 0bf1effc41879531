// Stands in for Final IK's IKEffector: a bone's goal position and rotation with their weights.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class IKEffector
    {
        public IKEffector(Transform bone, bool isEndEffector)
        {
            this.bone = bone;
            this.isEndEffector = isEndEffector;
        }

        public Quaternion rotation;
        public Transform bone;
        public Vector3 position;
        public bool isEndEffector { get; private set; }
        public float positionWeight;
        public float rotationWeight;
    }
}
