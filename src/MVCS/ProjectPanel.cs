using UnityEngine;

namespace MVCS
{
    public class ProjectPanel : BasePanel
    {
        GameObject mDendrogram;

        void Awake()
        {
            mDendrogram = transform.Find("Dendrogram").gameObject;
        }

        /// <summary>
        /// Shows or hides the project tree.
        /// </summary>
        public void SetDendrogram(bool isShow)
        {
            mDendrogram.SetActive(isShow);
        }
    }
}
