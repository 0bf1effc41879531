/// <summary>
/// 消息
/// </summary>
public class NewsList
{
    public int id;
    public string title;
    public string type;
    public string content;
    public string createTime;
    /// <summary>
    /// isRead is kept as an int rather than a bool, so checks on it compare numbers.
    /// </summary>
    public int isRead;
}
