using UnityEngine;

/// <summary>
/// 工具
/// </summary>
public static class ToolUtils
{
    /// <summary>
    /// 整张贴图的 Sprite，中心为轴心
    /// </summary>
    public static Sprite CreateSprite(Texture2D texture)
    {
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// 解析 Vector3.ToString() 的 "(x, y, z)"
    /// </summary>
    public static Vector3 Str2Vec(string str)
    {
        string[] values = str.Trim('(', ')').Split(',');
        return new Vector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
    }

    public static void SetCursorStatus(bool isShow)
    {
        Cursor.visible = isShow;
    }
}
