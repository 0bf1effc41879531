namespace MVCS
{
    public class RightPanelCommon
    {
        /// <summary>
        /// Called when an item download has finished; the asset list it refreshes exists only in the full program.
        /// </summary>
        public void ItemAsset()
        {
        }
    }
}
