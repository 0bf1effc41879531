using System.Collections.Generic;
using System.IO;

namespace MVCS
{
    public class StoryBoardCommon
    {
        /// <summary>
        /// The storyboard's shots.
        /// </summary>
        public List<SceneBean> sceneList = new List<SceneBean>();

        private string FilePath
        {
            get { return Path.Combine(Constant.PROJECT_ARCHIVE, Constant.CURRENT_PROJECTID + "_storyboard.json"); }
        }

        /// <summary>
        /// Reads the open project's storyboard; none saved gives an empty one.
        /// </summary>
        public void LoadData()
        {
            sceneList = JsonUtils.ParseSceneJson(File.Exists(FilePath) ? File.ReadAllText(FilePath) : null);
        }

        public void SaveStoryBoardData()
        {
            File.WriteAllText(FilePath, JsonUtils.GetSceneJson(sceneList));
        }
    }
}
