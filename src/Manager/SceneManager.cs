using System;
using UnityEngine;

namespace Manager
{
    public class SceneManager : MonoSingleton<Manager.SceneManager>
    {
        /// <summary>
        /// The program has one scene, already loaded: this logs the request and calls back.
        /// </summary>
        public void ReadyLoadScene(string sceneName, Action callback)
        {
            Debug.Log("LoadScene " + sceneName);
            if (callback != null)
            {
                callback();
            }
        }
    }
}
