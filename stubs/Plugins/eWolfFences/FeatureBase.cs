// Stands in for eWolf Fences' FeatureBase: a wall feature component.
namespace eWolfFences
{
    public class FeatureBase : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// The editor's hook for the feature's inspector: it draws nothing at run time.
        /// </summary>
        public void DrawUI()
        {
        }
    }
}
