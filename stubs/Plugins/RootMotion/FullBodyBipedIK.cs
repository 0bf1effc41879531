// Stands in for Final IK's FullBodyBipedIK: a biped's bones and its full-body solver (nothing is solved here).
namespace RootMotion.FinalIK
{
    public class FullBodyBipedIK : IK
    {
        public BipedReferences references = new BipedReferences();
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();

        private void Start()
        {
            solver.SetToReferences(references);
        }
    }
}
