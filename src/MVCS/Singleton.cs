using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// 单例基类：场景中的 T 组件，没有时新建一个挂着 T 的物体
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                // A destroyed instance compares equal to null, so it is looked up again.
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }
    }
}
