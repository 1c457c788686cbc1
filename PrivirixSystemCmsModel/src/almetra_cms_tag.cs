/*
 * Holds one tag record as an int bh and a tag string, each a plain property with no checks.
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
    /// almetra_cms_tag 的摘要说明
    /// </summary>
    public class almetra_cms_tag
    {
        private int _bh;
        /// <summary>
        /// Holds a single string. The tag fields in almetra_cms_news, almetra_cms_downloads and
        /// almetra_cms_shops are strings too, but nothing here links them to this record.
        /// </summary>
        private string _tag;
        
          /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// tag
        /// </summary>
        public string tag
        {
            get{ return _tag; }
            set{ _tag = value; }
        }
    }
}
