namespace GameSetings
{
    /// <summary>
    /// 人物调整面板
    /// </summary>
    public enum PersonAdjPanel
    {
        Action,
        Clothes,
    }
}
