/*
 * Holds one member account as twelve plain properties: bh, name, password, admin, money, qq,
 * email, age, last_login_time, sex, pic and username. Each only reads or writes its private field,
 * so nothing hashes password, checks email or converts any value. Strings start as null and the
 * two ints as 0.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Privirix.SystemCmsModel
{
    /// <summary>
    /// almetra_cms_usertete 的摘要说明
    /// </summary>
    public class almetra_cms_usertete
    {
        private int _bh;
        private string _name;
        private string _password;
        private string _admin;
        /// <summary>
        /// money is an int, so it holds whole numbers only, and the setter takes negatives as
        /// readily as positives.
        /// </summary>
        private int _money;
        private string _qq;
        private string _email;
        /// <summary>
        /// age is a string, not a number, so comparing ages as text with an ordinal comparison
        /// orders "10" before "9".
        /// </summary>
        private string _age;
        /// <summary>
        /// last_login_time is a string rather than a DateTime, so no parsing happens here and any
        /// text is accepted.
        /// </summary>
        private string _last_login_time;
        private string _sex;
        private string _pic;
        /// <summary>
        /// username is separate from name. Setting one never fills the other.
        /// </summary>
        private string _username;
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        public string name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        public string password
        {
            get{ return _password; }
            set{ _password = value; }
        }
        public string admin
        {
            get{ return _admin; }
            set{ _admin = value; }
        }
        /// <summary>
        /// 会员点数
        /// </summary>
        public int money
        {
            get{ return _money; }
            set{ _money = value; }
        }
        public string qq
        {
            get{ return _qq; }
            set{ _qq = value; }
        }
        public string email
        {
            get{ return _email; }
            set{ _email = value; }
        }
        public string age
        {
            get{ return _age; }
            set{ _age = value; }
        }
        public string last_login_time
        {
            get{ return _last_login_time; }
            set{ _last_login_time = value; }
        }
        public string sex
        {
            get{ return _sex; }
            set{ _sex = value; }
        }
        public string pic
        {
            get{ return _pic; }
            set{ _pic = value; }
        }
        /// <summary>
        /// 当前会员
        /// </summary>
        public string username
        {
            get{ return _username; }
            set{ _username = value; }
        }
    }
}
