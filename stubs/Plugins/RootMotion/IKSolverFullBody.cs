// Stands in for Final IK's IKSolverFullBody: the chains and effectors of a full-body solver.
namespace RootMotion.FinalIK
{
    public class IKSolverFullBody : IKSolver
    {
        public FBIKChain[] chain;
        public IKEffector[] effectors;
        public int iterations;
    }
}
