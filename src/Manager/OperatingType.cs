namespace Manager
{
    /// <summary>
    /// 操作对象类型
    /// </summary>
    public enum OperatingType
    {
        Item,
    }
}
