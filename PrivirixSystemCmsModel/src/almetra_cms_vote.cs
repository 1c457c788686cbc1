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
    /// almetra_cms_vote 的摘要说明
    /// </summary>
    public class almetra_cms_vote
    {
        /// <summary>
        /// Plain holder for one poll's header; its options are held separately in
        /// almetra_cms_votecontent.
        /// </summary>
        private int _bh;
        private string _votename;
        /// <summary>
        /// The meaning of each type value is not defined in this class; an unset type reads as 0.
        /// </summary>
        private int _type;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 投票名称
        /// </summary>
        public string votename
        {
            get{ return _votename; }
            set{ _votename = value; }
        }
        /// <summary>
        /// 投票类型
        /// </summary>
        public int type
        {
            get{ return _type; }
            set{ _type = value; }
        }
    }
}
