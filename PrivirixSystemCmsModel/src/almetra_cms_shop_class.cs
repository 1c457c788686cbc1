/*
 * Holds one shop category as an int bh and a classname string, each a plain get/set with no
 * checks.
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
    /// almetra_cms_shop_class 的摘要说明
    /// </summary>
    public class almetra_cms_shop_class
    {
        private int _bh;
        /// <summary>
        /// almetra_cms_shops keeps its bigclassname as a string, so it cannot hold this record's
        /// int bh without a conversion.
        /// </summary>
        private string _classname;
         /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 分类别名
        /// </summary>
        public string classname
        {
            get{ return _classname; }
            set{ _classname = value; }
        }
    }
}
