using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MVCS
{
    public class ReadyCommon
    {
        /// <summary>
        /// Shows the new-project panel and hides the other panels of the list.
        /// </summary>
        public void BtnNew(GameObject newProjectPanel, List<GameObject> panelList)
        {
            foreach (GameObject panel in panelList)
            {
                panel.SetActive(false);
            }
            newProjectPanel.SetActive(true);
        }

        /// <summary>
        /// Writes the scene recorded by ModeManager.SaveScene to the project archive (CURRENT_PROJECTID.json), then calls callback.
        /// </summary>
        public void Conserve(Action callback)
        {
            string path = Path.Combine(Constant.PROJECT_ARCHIVE, Constant.CURRENT_PROJECTID + ".json");
            File.WriteAllText(path, JsonUtils.GetSceneJson(Singleton<ControllerManager>.Instance.mode.sceneList));
            callback();
        }
    }
}
