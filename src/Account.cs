namespace Obsalin
{
    /// <summary>
    /// Account
    /// 账户
    /// </summary>
    public class Account
    {
    }
}
