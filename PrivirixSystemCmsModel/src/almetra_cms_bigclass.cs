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
    ///  almetra_cms_bigclass 的摘要说明
    /// </summary>
    public class almetra_cms_bigclass
    {
        /// <summary>
        /// Plain holder for one article top-level category together with its administrator's
        /// profile fields.
        /// </summary>
        private int _bh;
        /// <summary>
        /// Here it is the category's string name; in the article and subcategory records
        /// the same name is an int id pointing to this record's bh.
        /// </summary>
        private string _bigclassname;
        /// <summary>
        /// admin and admin_name are independent strings; neither is derived from the other.
        /// </summary>
        private string _admin;
        private string _admin_name;
        private string _admin_pic;
        private string _admin_infor;
        private string _admin_website;
        private string _chinesename;
        /// <summary>
        /// A path to a CSS file, stored as given, as in almetra_cms_smallclass.
        /// </summary>
        private string _css;
        /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 文章分类名
        /// </summary>
        public string bigclassname
        {
            get{ return _bigclassname; }
            set{ _bigclassname = value; }
        }
        /// <summary>
        /// 管理员
        /// </summary>
        public string admin
        {
            get{ return _admin; }
            set{ _admin = value; }
        }
        /// <summary>
        /// 管理员名字
        /// </summary>
        public string admin_name
        {
            get{ return _admin_name; }
            set{ _admin_name = value; }
        }
        /// <summary>
        /// 管理员头像
        /// </summary>
        public string admin_pic
        {
            get{ return _admin_pic; }
            set{ _admin_pic = value; }
        }
        /// <summary>
        /// 管理员个人简介
        /// </summary>
        public string admin_infor
        {
            get{ return _admin_infor; }
            set{ _admin_infor = value; }
        }
        /// <summary>
        /// 管理员网址
        /// </summary>
        public string admin_website
        {
            get{ return _admin_website; }
            set{ _admin_website = value; }
        }
        /// <summary>
        /// 分类中文
        /// </summary>
        public string chinesename
        {
            get{ return _chinesename; }
            set{ _chinesename = value; }
        }
        /// <summary>
        /// CSS文件存放路径
        /// </summary>
        public string css
        {
            get{ return _css; }
            set{ _css = value; }
        }
    }
}
