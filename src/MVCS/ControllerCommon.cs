using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using MVCS;
using Manager;
using Tools;
using Object = UnityEngine.Object;

namespace MVCS
{
    public class ControllerCommon
    {
        public ControllerCommon() { }
        public void ArchiveFile(Action saved, Action notSaved) { throw new System.NotImplementedException(); }
        public void CheckToken() { throw new System.NotImplementedException(); }
        public void ExportFilterAndStoryShootModeIsLookState(bool state) { throw new System.NotImplementedException(); }
        public void RightPanekPersonItemState(bool state) { throw new System.NotImplementedException(); }
        public void VerifyToken() { throw new System.NotImplementedException(); }
        public void mExportIsLockState(bool state) { throw new System.NotImplementedException(); }
    }
}
