/// <summary>
/// 商品
/// </summary>
public class GoodsList
{
    public int id;
    public int categoryId;
    public string name;
    public string description;
    /// <summary>
    /// price and original are kept as strings, so any arithmetic on them needs parsing first.
    /// </summary>
    public string price;
    public string original;
    public string imgPath;
}
