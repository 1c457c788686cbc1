/*
 * Holds one download category as an int bh and two strings, classname and chinesename. Each is a
 * plain get/set over a private field with no checks, so the strings start as null.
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
    /// almetra_cms_download_class 的摘要说明
    /// </summary>
    public class almetra_cms_download_class
    {
        /// <summary>
        /// Defaults to 0, so an object not yet given an id carries 0, which could be mistaken for a
        /// real id if 0 is ever used as one.
        /// </summary>
        private int _bh;
        private string _classname;
        private string _chinesename;
        /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 下载大分类类名
        /// </summary>
        public string classname
        {
            get{ return _classname; }
            set{ _classname = value; }
        }
        /// <summary>
        /// 下载大分类中文名
        /// </summary>
        public string chinesename
        {
            get{ return _chinesename; }
            set{ _chinesename = value; }
        }
    }
}
