/*
 * Holds one article as eighteen values: text such as title, content, author, tag and infor, a
 * DateTime, the int counters hits, ding and dig, and the article's category fields. bigclassname
 * is an int, while the subcategory appears twice, as the string smallclassname and the int
 * smallclass, and nothing in the class keeps the two in step. Every property is a plain get/set
 * with no checks, so strings start as null, ints as 0 and time as DateTime.MinValue.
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
    /// almetra_cms_news 的摘要说明
    /// </summary>
    public class almetra_cms_news
    {
        private int _bh;
        private string _title;
        private DateTime _time;
        /// <summary>
        /// Parent category as an int id, matching almetra_cms_bigclass.bh.
        /// </summary>
        private int _bigclassname;
        /// <summary>
        /// smallclassname and smallclass are set independently, and changing one leaves the other
        /// as it was. Code that moves an article to another subcategory should update both so they
        /// keep matching.
        /// </summary>
        private string _smallclassname;
        private string _content;
        /// <summary>
        /// A plain int. No method here increments it, and the setter accepts any value, including
        /// negatives.
        /// </summary>
        private int _hits;
        private string _author;
        private string _url;
        /// <summary>
        /// This field is public, so it can be written directly as well as through the xiangguan
        /// property, and both paths reach the same storage.
        /// </summary>
        public string _xiangguan;
        private string _tag;
        private string _infor;
        /// <summary>
        /// Stored as a plain string, and its format is not checked.
        /// </summary>
        private string _color;
        private string _usertete;
        private int _smallclass;
        /// <summary>
        /// ding and dig are separate ints, each 0 until set. Nothing here links either of them to
        /// hits.
        /// </summary>
        private int _ding;
        private int _dig;
        /// <summary>
        /// Kept apart from infor. Neither is filled from the other.
        /// </summary>
        private string _zhaiyao;

         /// <summary>
        /// 编号
        /// </summary>
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        /// <summary>
        /// 文章标题
        /// </summary>
        public string title
        {
            get{ return _title; }
            set{ _title = value; }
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
        /// 大分类
        /// </summary>
        public int bigclassname
        {
            get{ return _bigclassname; }
            set{ _bigclassname = value; }
        }
        /// <summary>
        /// 小分类
        /// </summary>
        public string smallclassname
        {
            get{ return _smallclassname; }
            set{ _smallclassname = value; }
        }
        /// <summary>
        /// 文章内容
        /// </summary>
        public string content
        {
            get{ return _content; }
            set{ _content = value; }
        }
        /// <summary>
        /// 点击次数
        /// </summary>
        public int hits
        {
            get{ return _hits; }
            set{ _hits = value; }
        }
        /// <summary>
        /// 新闻作者
        /// </summary>
        public string author
        {
            get{ return _author; }
            set{ _author = value; }
        }
        /// <summary>
        /// 新闻来源
        /// </summary>
        public string url
        {
            get{ return _url; }
            set{ _url = value; }
        }
        /// <summary>
        /// 相关文章
        /// </summary>
        public string xiangguan
        {
            get{ return _xiangguan; }
            set{ _xiangguan = value; }
        }
        /// <summary>
        /// 关健字
        /// </summary>
        public string tag
        {
            get{ return _tag; }
            set{ _tag = value; }
        }
        /// <summary>
        /// 简略信息
        /// </summary>
        public string infor
        {
            get{ return _infor; }
            set{ _infor = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public string color
        {
            get{ return _color; }
            set{ _color = value; }
        }
        /// <summary>
        /// 会员名
        /// </summary>
        public string usertete
        {
            get{ return _usertete; }
            set{ _usertete = value; }
        }
        /// <summary>
        /// 小分类编号
        /// </summary>
        public int smallclass
        {
            get{ return _smallclass; }
            set{ _smallclass = value; }
        }
        /// <summary>
        /// 推荐
        /// </summary>
        public int ding
        {
            get{ return _ding; }
            set{ _ding = value; }
        }
        public int dig
        {
            get{ return _dig; }
            set{ _dig = value; }
        }
        /// <summary>
        /// 采用摘要
        /// </summary>
        public string zhaiyao
        {
            get{ return _zhaiyao; }
            set{ _zhaiyao = value; }
        }
    }
}
