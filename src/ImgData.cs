/// <summary>
/// 上传的图片
/// </summary>
public class ImgData
{
    public byte[] buffer;
    public string fileName;
}
