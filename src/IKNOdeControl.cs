using MVCS;
using UnityEngine;

public class IKNOdeControl : MonoBehaviour
{
    /// <summary>
    /// The IK rig that receives the handles' undo entries.
    /// </summary>
    public IKSolverFullBodyControl ikSolver;

    /// <summary>
    /// Leaves custom action (posing) mode.
    /// </summary>
    public void ExitCustom(bool isExit)
    {
        if (isExit)
        {
            Singleton<ControllerManager>.Instance.allItemControl.nowOperatingType = EnumController.OperatingType.Item;
        }
    }
}
