namespace Obsalin
{
    /// <summary>
    /// OLX user images
    /// 用户图片
    /// </summary>
    public class OlxUserImages
    {
    }
}
