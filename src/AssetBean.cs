/*
 * Builds one asset from a LitJson object, copying its "id", "name" and "url" keys into the
 * matching fields.
 */
using LitJson;

/// <summary>
/// 资源
/// </summary>
public class AssetBean
{
    public long id;
    public string name;
    public string url;

    public AssetBean(JsonData json)
    {
        id = JsonUtils.GetLong(json["id"]);
        name = json["name"].ToString();
        url = json["url"].ToString();
    }
}
