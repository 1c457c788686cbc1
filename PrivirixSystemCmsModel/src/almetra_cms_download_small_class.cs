/*
 * Holds one download subcategory: its own bh, a string name, a second name string and an int
 * bigclassname. Despite its name, bigclassname stores a number rather than a name. All four
 * properties are plain pass-throughs to private fields.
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
    /// almetra_cms_download_small_class 的摘要说明
    /// </summary>
    public class almetra_cms_download_small_class
    {
        private int _bh;
        private string _smallclassname;
        /// <summary>
        /// Defaults to 0 until set. Nothing here checks that the number matches an existing record.
        /// </summary>
        private int _bigclassname;
        private string _smallchinesename;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 下载小分类
        /// </summary>
        public string smallclassname
        {
            get{ return _smallclassname; }
            set{ _smallclassname = value; }
        }
        /// <summary>
        /// 小分类所属父层编号
        /// </summary>
        public int bigclassname
        {
            get{ return _bigclassname; }
            set{ _bigclassname = value; }
        }
        public string smallchinesename
        {
            get{ return _smallchinesename; }
            set{ _smallchinesename = value; }
        }
       
    }
}
