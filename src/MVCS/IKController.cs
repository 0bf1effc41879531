namespace MVCS
{
    public class IKController
    {
        /// <summary>
        /// The IK rig of the character being posed, if any.
        /// </summary>
        public IKSolverFullBodyControl ikSolver;
    }
}
