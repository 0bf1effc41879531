using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// The model: the scene's items and the recorded scene.
    /// </summary>
    public class ModeManager : MonoBehaviour
    {
        /// <summary>
        /// The items recorded by SaveScene: sceneName is the item's name, sceneId its ItemData record as JSON.
        /// </summary>
        public List<SceneBean> sceneList = new List<SceneBean>();
        private GameObject mObjectPool;

        /// <summary>
        /// The scene's "ObjectPool" object, the parent of the items.
        /// </summary>
        public GameObject m_ObjectPool
        {
            get
            {
                if (!mObjectPool)
                {
                    mObjectPool = GameObject.Find("ObjectPool");
                }
                return mObjectPool;
            }
        }

        /// <summary>
        /// Starts in item mode (called after login).
        /// </summary>
        public void TypeInit()
        {
            PublicAttribute.mOperatingType = EnumController.OperatingType.Item;
        }

        /// <summary>
        /// Records the shown items directly under the object pool that carry ItemData.
        /// </summary>
        public void SaveScene()
        {
            sceneList.Clear();
            foreach (Transform child in m_ObjectPool.transform)
            {
                ItemData item = child.GetComponent<ItemData>();
                if (item && child.gameObject.activeSelf)
                {
                    item.recordData();
                    JsonData bean = new JsonData();
                    bean["sceneName"] = child.name;
                    bean["sceneId"] = item.record.ToJson();
                    sceneList.Add(new SceneBean(bean));
                }
            }
        }
    }
}
