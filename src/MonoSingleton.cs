using UnityEngine;

/// <summary>
/// 单例基类：场景中的 T 组件，没有时新建一个挂着 T 的物体
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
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

    /// <summary>
    /// The scene's T registers itself, so Instance still finds it after it hides itself.
    /// </summary>
    private void Awake()
    {
        instance = this as T;
    }
}
