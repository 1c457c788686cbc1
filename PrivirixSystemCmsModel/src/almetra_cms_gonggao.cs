/*
 * Holds one notice record of six values: bh, title, content, pic, url and time. Each is a plain
 * property over a private field with no checks, so strings start as null and time as
 * DateTime.MinValue.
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
    /// almetra_cms_gonggao 的摘要说明
    /// </summary>
    public class almetra_cms_gonggao
    {
        private int _bh;
        private string _title;
        private string _content;
        /// <summary>
        /// pic and url are separate strings. The class neither requires url when pic is set nor the
        /// reverse, and it checks the format of neither.
        /// </summary>
        private string _pic;
        private string _url;
        /// <summary>
        /// Starts at DateTime.MinValue, so an object never given a time reports that value rather
        /// than the current time.
        /// </summary>
        private DateTime _time;
          /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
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
        /// 公告内容
        /// </summary>
        public string content
        {
            get{ return _content; }
            set{ _content = value; }
        }
        /// <summary>
        /// 公告图片
        /// </summary>
        public string pic
        {
            get{ return _pic; }
            set{ _pic = value; }
        }
        /// <summary>
        /// 图片网址
        /// </summary>
        public string url
        {
            get{ return _url; }
            set{ _url = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime time
        {
            get{ return _time; }
            set{ _time = value; }
        }
        
    }
}
