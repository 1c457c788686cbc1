/*
 * Holds one poll option: its own bh, an int id, the option text votecontent and an int votenum.
 * Each is a plain get/set with no checks.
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
    /// almetra_cms_votecontent 的摘要说明
    /// </summary>
    public class almetra_cms_votecontent
    {
        private int _bh;
        /// <summary>
        /// id is separate from bh and is not checked against any almetra_cms_vote record. A new
        /// object carries 0 in both.
        /// </summary>
        private int _id;
        private string _votecontent;
        /// <summary>
        /// votenum is a plain int, and the setter does not add to it. Counting a vote therefore
        /// means reading the value, adding one and writing it back, for example 4 becomes 5.
        /// </summary>
        private int _votenum;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            get{ return _id; }
            set{ _id = value; }
        }
        /// <summary>
        /// 投票选项
        /// </summary>
        public string votecontent
        {
            get{ return _votecontent; }
            set{ _votecontent = value; }
        }
        /// <summary>
        /// 投票数
        /// </summary>
        public int votenum
        {
            get{ return _votenum; }
            set{ _votenum = value; }
        }
    }
}
