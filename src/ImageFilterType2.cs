/// <summary>
/// 图片滤镜风格
/// </summary>
public enum ImageFilterType2
{
    Pencil,
    ColorPencil,
    Cartoon,
}
