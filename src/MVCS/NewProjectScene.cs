namespace MVCS
{
    public class NewProjectScene
    {
        /// <summary>
        /// Called after a resource package is unpacked or the VIP state changes; the scene list it refreshes exists only in the full program.
        /// </summary>
        public void DownloadRefresh()
        {
        }
    }
}
