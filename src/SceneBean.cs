/*
 * Reads a scene's name and id, as text, from a JSON object's sceneName and sceneId fields.
 */
using LitJson;

/// <summary>
/// 场景
/// </summary>
public class SceneBean
{
    public string sceneName;
    public string sceneId;

    public SceneBean(JsonData json)
    {
        sceneName = json["sceneName"].ToString();
        sceneId = json["sceneId"].ToString();
    }
}
