// Stands in for Final IK's IKSolverFullBodyBiped: the full-body solver set up from a biped's bones.
using System;
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class IKSolverFullBodyBiped : IKSolverFullBody
    {
        public IKEffector leftFootEffector { get { return effectors[7]; } }
        public IKEffector leftHandEffector { get { return effectors[5]; } }
        public IKEffector rightFootEffector { get { return effectors[8]; } }
        public IKEffector rightHandEffector { get { return effectors[6]; } }

        /// <summary>
        /// Chains: body, left arm, right arm, left leg, right leg. Effectors: body, left and right shoulder, left
        /// and right thigh, then the end effectors: left and right hand, left and right foot.
        /// </summary>
        public void SetToReferences(BipedReferences references)
        {
            chain = new[]
            {
                Chain(references.spine[0]),
                Chain(references.leftUpperArm, references.leftForearm, references.leftHand),
                Chain(references.rightUpperArm, references.rightForearm, references.rightHand),
                Chain(references.leftThigh, references.leftCalf, references.leftFoot),
                Chain(references.rightThigh, references.rightCalf, references.rightFoot),
            };
            effectors = new[]
            {
                new IKEffector(references.spine[0], false),
                new IKEffector(references.leftUpperArm, false),
                new IKEffector(references.rightUpperArm, false),
                new IKEffector(references.leftThigh, false),
                new IKEffector(references.rightThigh, false),
                new IKEffector(references.leftHand, true),
                new IKEffector(references.rightHand, true),
                new IKEffector(references.leftFoot, true),
                new IKEffector(references.rightFoot, true),
            };
            initiated = true;
        }

        private static FBIKChain Chain(params Transform[] bones)
        {
            return new FBIKChain { nodes = Array.ConvertAll(bones, bone => new IKSolver.Node { transform = bone }) };
        }
    }
}
