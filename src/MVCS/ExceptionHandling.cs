namespace MVCS
{
    /// <summary>
    /// The crash reporting it registers exists only in the full program.
    /// </summary>
    public class ExceptionHandling
    {
        public void InitEnroll()
        {
        }

        public void OnDestory()
        {
        }
    }
}
