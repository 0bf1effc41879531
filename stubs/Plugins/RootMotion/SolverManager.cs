// Stands in for Final IK's SolverManager: the base of the IK components.
namespace RootMotion.FinalIK
{
    public class SolverManager : UnityEngine.MonoBehaviour
    {
    }
}
