namespace Obsalin
{
    /// <summary>
    /// OLX user
    /// 用户信息
    /// </summary>
    public class OlxUser
    {
        #region Private fields
        private OlxUserData _data;
        #endregion

        #region Properties
        /// <summary>
        /// Data
        /// 数据
        /// </summary>
        public OlxUserData data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion
    }
}
