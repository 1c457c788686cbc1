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
    /// almetra_cms_example 的摘要说明
    /// </summary>
    public class almetra_cms_example
    {
        /// <summary>
        /// Plain holder for one hint entry, with name as its kind and place as where it shows. It
        /// has the same shape as almetra_cms_zhuanti.
        /// </summary>
        private int _bh;
        private string _example;
        private string _name;
        /// <summary>
        /// Free text; no set of allowed positions is enforced here.
        /// </summary>
        private string _place;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 提示
        /// </summary>
        public string example
        {
            get{ return _example; }
            set{ _example = value; }
        }
        /// <summary>
        /// 种类
        /// </summary>
        public string name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        /// <summary>
        /// 提示位置
        /// </summary>
        public string place
        {
            get{ return _place; }
            set{ _place = value; }
        }
    }
}
