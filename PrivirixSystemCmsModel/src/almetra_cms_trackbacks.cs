/*
 * Holds one record of four values: bh, url, username and title. Each is a plain get/set over a
 * private field. Strings start as null and bh as 0, and no value is checked or trimmed.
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
    /// almetra_cms_trackbacks 的摘要说明
    /// </summary>
    public class almetra_cms_trackbacks
    {
        private int _bh;
        /// <summary>
        /// Stored as given, with no scheme or format check.
        /// </summary>
        private string _url;
        /// <summary>
        /// A string rather than an int, so it does not hold the int bh of an almetra_cms_usertete
        /// record.
        /// </summary>
        private string _username;
        private string _title;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 引用源网址
        /// </summary>
        public string url
        {
            get{ return _url; }
            set{ _url = value; }
        }
        /// <summary>
        /// 发表会员
        /// </summary>
        public string username
        {
            get{ return _username; }
            set{ _username = value; }
        }
        /// <summary>
        /// 引用内容
        /// </summary>
        public string title
        {
            get{ return _title; }
            set{ _title = value; }
        }
    }
}
