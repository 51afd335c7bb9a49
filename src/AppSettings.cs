namespace Obsalin
{
    /// <summary>
    /// App settings
    /// 程序设定
    /// </summary>
    public class AppSettings
    {
        #region Private fields

        private string phoneFormat;
        private string filterPhoneInitial;
        private string username;
        private string password;
        private bool isSaveOnlyHasPhone;
        private int intervalListMin;
        private int intervalListMax;
        private int intervalNextPageMin;
        private int intervalNextPageMax;
        private int intervalDetailMin;
        private int intervalDetailMax;

        private string filterUrls;
        #endregion

        #region Properties

        /// <summary>
        /// Phone format
        /// 电话的格式
        /// </summary>
        public string PhoneFormat
        {
            get { return phoneFormat; }
            set { phoneFormat = value; }
        }

        /// <summary>
        /// Filter phone initial
        /// 过滤号码初识
        /// </summary>
        public string FilterPhoneInitial
        {
            get { return filterPhoneInitial; }
            set { filterPhoneInitial = value; }
        }

        /// <summary>
        /// Username
        /// 登录用户名
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Password
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Is save only has phone
        /// 是否仅保留有电话
        /// </summary>
        public bool IsSaveOnlyHasPhone
        {
            get { return isSaveOnlyHasPhone; }
            set { isSaveOnlyHasPhone = value; }
        }

        /// <summary>
        /// Interval list min seconds
        /// 间隔min秒
        /// </summary>
        public int IntervalListMin
        {
            get { return intervalListMin; }
            set { intervalListMin = value; }
        }

        /// <summary>
        /// Interval list max seconds
        /// 间隔max秒
        /// </summary>
        public int IntervalListMax
        {
            get { return intervalListMax; }
            set { intervalListMax = value; }
        }

        /// <summary>
        /// Interval next page min seconds
        /// 翻页间隔min秒
        /// </summary>
        public int IntervalNextPageMin
        {
            get { return intervalNextPageMin; }
            set { intervalNextPageMin = value; }
        }

        /// <summary>
        /// Interval next page max seconds
        /// 翻页间隔max秒
        /// </summary>
        public int IntervalNextPageMax
        {
            get { return intervalNextPageMax; }
            set { intervalNextPageMax = value; }
        }

        /// <summary>
        /// Interval detail min seconds
        /// 详细信息间隔min秒
        /// </summary>
        public int IntervalDetailMin
        {
            get { return intervalDetailMin; }
            set { intervalDetailMin = value; }
        }

        /// <summary>
        /// Interval detail max seconds
        /// 详细信息间隔max秒
        /// </summary>
        public int IntervalDetailMax
        {
            get { return intervalDetailMax; }
            set { intervalDetailMax = value; }
        }

        /// <summary>
        /// Filter urls
        /// 过滤URL列表
        /// </summary>
        public string FilterUrls
        {
            get { return filterUrls; }
            set { filterUrls = value; }
        }
        #endregion

        public AppSettings()
        {
            username = "";
            password = "";

            phoneFormat = "";
            filterPhoneInitial = "";
            isSaveOnlyHasPhone = false;

            intervalListMin = 3;
            intervalListMax = 5;
            intervalNextPageMin = 3;
            intervalNextPageMax = 5;
            intervalDetailMin = 3;
            intervalDetailMax = 5;

            filterUrls = "";
        }
    }
}
