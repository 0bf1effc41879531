// Stands in for Final IK's FBIKChain: one chain of the full-body solver (body, an arm or a leg) and its bones.
namespace RootMotion.FinalIK
{
    public class FBIKChain
    {
        public IKSolver.Node[] nodes;
    }
}
