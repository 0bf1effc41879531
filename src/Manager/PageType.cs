namespace Manager
{
    /// <summary>
    /// 页面类型
    /// </summary>
    public enum PageType
    {
        ThreeD,
    }
}
