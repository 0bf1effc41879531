using System;
using UnityEngine;

namespace MVCS
{
    public class ControllerCommon
    {
        /// <summary>
        /// Calls saved when no project is open or nothing needs saving (PublicAttribute.isConserve), otherwise notSaved.
        /// </summary>
        public void ArchiveFile(Action saved, Action notSaved)
        {
            if (Constant.CURRENT_PROJECTID < 1 || !PublicAttribute.isConserve)
            {
                saved();
            }
            else
            {
                notSaved();
            }
        }

        /// <summary>
        /// Asks the server whether the token is still valid and logs the reply.
        /// </summary>
        public void CheckToken()
        {
            Singleton<ControllerManager>.Instance.stores.CheckToken(data => Debug.Log("CheckToken::" + data));
        }

        public void VerifyToken()
        {
            CheckToken();
        }

        public void ExportFilterAndStoryShootModeIsLookState(bool state)
        {
        }

        public void RightPanekPersonItemState(bool state)
        {
        }

        public void mExportIsLockState(bool state)
        {
        }
    }
}
