namespace MVCS
{
    /// <summary>
    /// 全部相机控制
    /// </summary>
    public class AllCameraControl : Singleton<AllCameraControl>
    {
    }
}
