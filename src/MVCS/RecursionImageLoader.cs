using System;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// Loads a remote image with AsyncImageLoader's download code.
    /// </summary>
    public class RecursionImageLoader : AsyncImageLoader
    {
        /// <summary>
        /// Downloads url, puts the sprite on image, then calls callback; calls errCallback when the download fails.
        /// </summary>
        public void LoadFrom(string url, Image image, Action callback = null, Action errCallback = null)
        {
            ControllerManager mono = Singleton<ControllerManager>.Instance;
            mono.StartCoroutine(loadFromWWW(new ImageDownloadTask(mono, url, image, callback, errCallback), callback, errCallback));
        }
    }
}
