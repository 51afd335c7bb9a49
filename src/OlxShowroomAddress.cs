namespace Obsalin
{
    /// <summary>
    /// OLX showroom address
    /// 展厅地址
    /// </summary>
    public class OlxShowroomAddress
    {
    }
}
