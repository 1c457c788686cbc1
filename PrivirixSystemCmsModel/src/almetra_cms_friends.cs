/*
 * Holds one link entry: bh plus four lianjie_ strings. Each property is a direct get/set over its
 * private field, so any string, including null, is kept as given.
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
    /// almetra_cms_friends 的摘要说明
    /// </summary>
    public class almetra_cms_friends
    {
        private int _bh;
        private string _lianjie_name;
        private string _lianjie_infor;
        /// <summary>
        /// Stored as given. Nothing here adds a scheme or checks that the value parses as a URL.
        /// </summary>
        private string _lianjie_url;
        /// <summary>
        /// Independent of lianjie_url, so a record may carry one, both or neither.
        /// </summary>
        private string _lianjie_pic;
            /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string lianjie_name
        {
            get{ return _lianjie_name; }
            set{ _lianjie_name = value; }
        }
        /// <summary>
        /// 信息
        /// </summary>
        public string lianjie_infor
        {
            get{ return _lianjie_infor; }
            set{ _lianjie_infor = value; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string lianjie_url
        {
            get{ return _lianjie_url; }
            set{ _lianjie_url = value; }
        }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string lianjie_pic
        {
            get{ return _lianjie_pic; }
            set{ _lianjie_pic = value; }
        }
    }
}
