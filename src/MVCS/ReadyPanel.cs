/*
 * On Awake, finds the new-project, 2D project, 3D project and export objects under this panel.
 * ThreeSceneFirstView and BtnExport only switch the 3D list or the export panel on. Neither one
 * hides any other panel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// The ready (project) screen: new project, 2D and 3D project lists, export.
    /// </summary>
    public class ReadyPanel : BasePanel, PanelInterfave
    {
        public GameObject mProject2DPanelGo;
        public List<GameObject> panelList;
        public Transform NewProjectPanel;
        GameObject mProject3DPanelGo;
        GameObject mExportPanel;

        void Awake()
        {
            NewProjectPanel = transform.Find("NewProjectPanel");
            mProject2DPanelGo = transform.Find("mProject2DPanelGo").gameObject;
            mProject3DPanelGo = transform.Find("mProject3DPanelGo").gameObject;
            mExportPanel = transform.Find("ExportPanel").gameObject;
            // panelList holds the new-project panel at index 0, the 2D panel at 1, the 3D panel at
            // 2 and export at 3. Code that indexes the list depends on this order.
            panelList = new List<GameObject> { NewProjectPanel.gameObject, mProject2DPanelGo, mProject3DPanelGo, mExportPanel };
        }

        public void ThreeSceneFirstView()
        {
            mProject3DPanelGo.SetActive(true);
        }

        public void BtnExport()
        {
            mExportPanel.SetActive(true);
        }
    }
}
