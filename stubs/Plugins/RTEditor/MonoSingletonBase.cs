// Stands in for Runtime Transform Gizmos' MonoSingletonBase: the scene's one component of a type.
using UnityEngine;

namespace RTEditor
{
    public class MonoSingletonBase<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// The scene's T, or a new object holding one when the scene has none.
        /// </summary>
        public static T Instance
        {
            get
            {
                T instance = FindObjectOfType<T>();
                return instance != null ? instance : new GameObject(typeof(T).Name).AddComponent<T>();
            }
        }
    }
}
