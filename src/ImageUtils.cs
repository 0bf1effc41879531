/*
 * Converts between Unity image forms: textures and sprites to PNG bytes, bytes back to textures
 * and sprites, and any Texture to a readable RGBA32 copy through a temporary RenderTexture.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 封装了获取图片相关的操作
/// </summary>
public class ImageUtils
{
    #region API
    /// <summary>
    /// 将Texture2D在转化序列成byte[]
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public static byte[] GetByte(Texture2D temp)
    {
        return temp.EncodeToPNG();
    }

    /// <summary>
    /// 将Sprite转化序列成byte[]
    /// </summary>
    /// <param name="sp"></param>
    /// <returns></returns>
    public static byte[] GetByte(Sprite sp)
    {
        // The whole texture is encoded, not just the sprite's rect, so a sprite from an atlas
        // gives the full atlas image.
        return GetByte(sp.texture);
    }

    /// <summary>
    /// 将byte[]转换为Texture2D
    /// </summary>
    /// <param name="bytes">图片二进制数据</param>
    /// <returns></returns>
    public static Texture2D GetTexture2D(byte[] bytes)
    {
        // 10x10 is only a first size; LoadImage resizes the texture to the decoded image.
        Texture2D texture = new Texture2D(10, 10);
        texture.LoadImage(bytes);
        return texture;
    }

    /// <summary>
    ///直接返回图片显示Sprite
    /// </summary>
    /// <param name="bytes">图片二进制数据</param>
    /// <returns></returns>
    public static Sprite GetSprite(byte[] bytes)
    {
        Texture2D texture = GetTexture2D(bytes);
        // Vector2.zero puts the pivot at the bottom-left corner, and the rect covers the whole
        // texture.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }

    /// <summary>
    /// 获取可读的Texture2D
    /// </summary>
    /// <param name="texture"></param>
    /// <returns></returns>
    public static Texture2D GetTexture2D(Texture texture)
    {
        // The source is blitted on the GPU into a temporary RenderTexture, which is made active so
        // ReadPixels can copy it into a CPU-side texture. This works even when the source texture
        // is not readable. The previous active target is then restored and the temporary one
        // released.
        var temp = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
        var active = RenderTexture.active;
        var tempTextrue = RenderTexture.GetTemporary(texture.width, texture.height, 32);
        Graphics.Blit(texture, tempTextrue);
        RenderTexture.active = tempTextrue;
        temp.ReadPixels(new Rect(0, 0, tempTextrue.width, tempTextrue.height), 0, 0);
        temp.Apply();
        RenderTexture.active = active;
        RenderTexture.ReleaseTemporary(tempTextrue);
        return temp;
    }
    #endregion
}
