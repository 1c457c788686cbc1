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
    /// almetra_cms_smallclass 的摘要说明
    /// </summary>
    public class almetra_cms_smallclass
    {
        /// <summary>
        /// Plain holder for one article subcategory. bigclassname is the int id of its parent
        /// almetra_cms_bigclass.
        /// </summary>
        private int _bh;
        private string _smallclassname;
        /// <summary>
        /// Holds the parent's number; it reads as 0 until set, and no parent is checked to exist.
        /// </summary>
        private int _bigclassname;
        private string _smallchinesename;
        /// <summary>
        /// A path to a CSS file, stored as given.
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
        /// 文章小分类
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
        /// <summary>
        /// 小分类中文名
        /// </summary>
        public string smallchinesename
        {
            get{ return _smallchinesename; }
            set{ _smallchinesename = value; }
        }
        /// <summary>
        /// CSS文件存路径
        /// </summary>
        public string css
        {
            get{ return _css; }
            set{ _css = value; }
        }
        
        

       
    }
}
