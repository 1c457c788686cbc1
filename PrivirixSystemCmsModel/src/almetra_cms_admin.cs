/*
 * Holds one administrator account's values in plain properties. Each property reads and writes its
 * own private field with no checks or conversion. Every string starts as null and bh as 0 until a
 * caller sets it, and the class does no hashing, reading or saving of its own.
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
    /// almetra_cms_admin 的摘要说明
    /// </summary>
    public class almetra_cms_admin
    {
        private int _bh;
        private string _name;
        private string _password;
        private string _aleave;
        private string _quanxian;
        /// <summary>
        /// safepass is kept apart from password, and neither setter derives one from the other, so
        /// each has to be set on its own when both are wanted.
        /// </summary>
        private string _safepass;
        /// <summary>
        /// Kept as one string. Splitting it on commas is left to whoever reads the value, and null
        /// means the property was never set.
        /// </summary>
        private string _set_page;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 管理员帐号
        /// </summary>
        public string name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        /// <summary>
        /// 管理员密码
        /// </summary>
        public string password
        {
            get{ return _password; }
            set{ _password = value; }
        }
        /// <summary>
        /// 管理员级别
        /// </summary>
        public string aleave
        {
            get{ return _aleave; }
            set{ _aleave = value; }
        }
        /// <summary>
        /// 管理员权限
        /// </summary>
        public string quanxian
        {
            get{ return _quanxian; }
            set{ _quanxian = value; }
        }
        /// <summary>
        /// 加密密码
        /// </summary>
        public string safepass
        {
            get{ return _safepass; }
            set{ _safepass = value; }
        }
        /// <summary>
        /// Comma-separated names of the admin pages this administrator may open.
        /// </summary>
        public string set_page
        {
            get { return _set_page; }
            set { _set_page = value; }
        }
       
    }
}
