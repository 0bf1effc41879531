namespace MVCS
{
    /// <summary>
    /// 单例基类：与 MonoSingleton 相同，场景中的 T 组件，没有时新建一个挂着 T 的物体
    /// </summary>
    public class Singleton<T> : MonoSingleton<T> where T : UnityEngine.MonoBehaviour
    {
    }
}
