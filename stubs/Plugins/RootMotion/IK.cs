// Stands in for Final IK's IK: the base of the components that hold a solver.
namespace RootMotion.FinalIK
{
    public class IK : SolverManager
    {
    }
}
