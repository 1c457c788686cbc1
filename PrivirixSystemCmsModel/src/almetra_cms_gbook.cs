/*
 * Holds one message record of eight values: bh, the strings name, title, pic, content and
 * user_title, an int id and a DateTime. The properties only pass values to and from private
 * fields, so no text is trimmed or checked and unset strings stay null.
 */
using System;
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
    /// almetra_cms_gbook 的摘要说明
    /// </summary>
    public class almetra_cms_gbook
    {
        private int _bh;
        private string _name;
        private string _title;
        private string _pic;
        private string _content;
        /// <summary>
        /// id and bh are both ints but distinct fields. Setting one never changes the other, so
        /// code that copies a record has to set both.
        /// </summary>
        private int _id;
        /// <summary>
        /// DateTime.MinValue until set. No current-time default or time-zone conversion is applied.
        /// </summary>
        private DateTime _time;
        /// <summary>
        /// Kept apart from name, so a record can have both, one or neither filled.
        /// </summary>
        private string _user_title;
           /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 留言作者
        /// </summary>
        public string name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string title
        {
            get{ return _title; }
            set{ _title = value; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string pic
        {
            get{ return _pic; }
            set{ _pic = value; }
        }
        /// <summary>
        /// 评论
        /// </summary>
        public string content
        {
            get{ return _content; }
            set{ _content = value; }
        }
        /// <summary>
        /// 所评论的ID
        /// </summary>
        public int id
        {
            get{ return _id; }
            set{ _id = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime time
        {
            get{ return _time; }
            set{ _time = value; }
        }
        /// <summary>
        /// 会员名字
        /// </summary>
        public string user_title
        {
            get{ return _user_title; }
            set{ _user_title = value; }
        }
        
    }
}
