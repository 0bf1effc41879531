/*
 * Builds one asset category from a LitJson object by reading its "id" and "name" keys.
 */
using LitJson;

/// <summary>
/// 资源分类
/// </summary>
public class AssCategoryBean
{
    public long id;
    public string name;

    public AssCategoryBean(JsonData json)
    {
        id = JsonUtils.GetLong(json["id"]);
        name = json["name"].ToString();
    }
}
