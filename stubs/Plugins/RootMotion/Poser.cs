// Stands in for Final IK's Poser: the base of the posers (nothing is posed here).
namespace RootMotion.FinalIK
{
    public class Poser : SolverManager
    {
    }
}
