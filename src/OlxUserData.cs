/*
 * Holds one user's profile values, and OlxUser exposes a single instance of it through its data
 * property. Each property reads and writes its own private field with no validation or conversion.
 * Unlike AppSettings, there is no constructor, so strings, arrays and object references start as
 * null, booleans as false and the id as 0 until assigned.
 */
namespace Obsalin
{
    /// <summary>
    /// OLX user data
    /// 用户信息数据
    /// </summary>
    public class OlxUserData
    {
        #region Private fields

        private string _about;
        private bool _anonymous;
        /// <summary>
        /// Independent of _isPhoneVisible and _phone: nothing here keeps the three consistent, so
        /// has_phone can be true while phone is null.
        /// </summary>
        private bool _hasPhone;
        private int _id;
        /// <summary>
        /// The getter and setter pass the same array reference, so element changes made through
        /// images affect this object, and the array may be null.
        /// </summary>
        private OlxUserImages[] _images;
        private bool _isBanned;
        private bool _isBusiness;
        private bool _isPhoneVisible;
        private string _lang;
        /// <summary>
        /// Typed as object, so no shape is fixed here, and callers must check the runtime type
        /// before casting.
        /// </summary>
        private object _locations;
        private string _name;
        /// <summary>
        /// Kept separately from _name, so a name can be present while this flag is still false.
        /// </summary>
        private bool _nameProvided;
        /// <summary>
        /// Stored exactly as assigned, with no phone format or filtering applied in this class.
        /// </summary>
        private string _phone;
        /// <summary>
        /// Null until assigned, so callers must check it before reading address members.
        /// </summary>
        private OlxShowroomAddress _showroomAddress;
        private string _verificationStatus;
        #endregion
        #region Properties

        /// <summary>
        /// About
        /// </summary>
        public string about
        {
            get { return _about; }
            set { _about = value; }
        }

        /// <summary>
        /// Anonymous
        /// 匿名的
        /// </summary>
        public bool anonymous
        {
            get { return _anonymous; }
            set { _anonymous = value; }
        }

        /// <summary>
        /// Has phone
        /// 是否有电话
        /// </summary>
        public bool has_phone
        {
            get { return _hasPhone; }
            set { _hasPhone = value; }
        }

        /// <summary>
        /// Id
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Images
        /// </summary>
        public OlxUserImages[] images
        {
            get { return _images; }
            set { _images = value; }
        }

        /// <summary>
        /// Is banned
        /// 是被禁止的
        /// </summary>
        public bool is_banned
        {
            get { return _isBanned; }
            set { _isBanned = value; }
        }

        /// <summary>
        /// Is business
        /// 是企业
        /// </summary>
        public bool is_business
        {
            get { return _isBusiness; }
            set { _isBusiness = value; }
        }

        /// <summary>
        /// Is phone visible
        /// 电话是否可见
        /// </summary>
        public bool is_phone_visible
        {
            get { return _isPhoneVisible; }
            set { _isPhoneVisible = value; }
        }

        /// <summary>
        /// Lang
        /// 语言
        /// </summary>
        public string lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        /// <summary>
        /// Locations
        /// 位置
        /// </summary>
        public object locations
        {
            get { return _locations; }
            set { _locations = value; }
        }

        /// <summary>
        /// Name
        /// 用户名
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// NameProvided
        /// </summary>
        public bool name_provided
        {
            get { return _nameProvided; }
            set { _nameProvided = value; }
        }

        /// <summary>
        /// Phone
        /// 电话
        /// </summary>
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// Showroom address
        /// 地址
        /// </summary>
        public OlxShowroomAddress showroom_address
        {
            get { return _showroomAddress; }
            set { _showroomAddress = value; }
        }

        /// <summary>
        /// Verification status
        /// </summary>
        public string verification_status
        {
            // Returns whatever string was assigned, with no check against a fixed set of statuses.
            get { return _verificationStatus; }
            set { _verificationStatus = value; }
        }
        #endregion
    }
}
