using System;

namespace Privirix.SystemBlogModel
{
    /// <summary>
    /// 博客基本设置表
    /// </summary>
    public class almetra_blog_information
    {
        /// <summary>
        /// Per-user blog settings row, keyed by username. Fields default to 0 or null until loaded,
        /// so a zero page size means not loaded, not zero rows.
        /// </summary>
        private string _title;
        private string _username;
        private string _css;
        private string _infor;
        /// <summary>
        /// Posts per page; a 0 here would divide paging by zero wherever it is used as a page size.
        /// </summary>
        private int _number;
        /// <summary>
        /// Summary cut length in characters for post excerpts.
        /// </summary>
        private int _left_cut;
        private string _gonggao;
        private DateTime _opentime;
        private string _friend;
        /// <summary>
        /// Inverted flag: 0 shows the side avatar, 1 hides it, so the default 0 means shown.
        /// </summary>
        private int _sideshow;
        /// <summary>
        /// gbook_number and guestbook_number are two separate page sizes, visitor messages and user
        /// messages; do not merge them.
        /// </summary>
        private int _gbook_number;
        private int _guestbook_number;
        /// <summary>
        /// Unlike almetra_blog_news.hits, this is a daily message limit, not a view counter.
        /// </summary>
        private int _hits;
        private int _top_logo_show;
        /// <summary>
        /// Inverted switch like sideshow: 0 turns mail reminders on, 1 turns them off, so the
        /// default 0 means on.
        /// </summary>
        private int _mail;

        /// <summary>
        /// 博客名称
        /// </summary>
        public string title { get { return _title; } set { _title = value; } }
        /// <summary>
        /// 用户名
        /// </summary>
        public string username { get { return _username; } set { _username = value; } }
        /// <summary>
        /// 样式
        /// </summary>
        public string css { get { return _css; } set { _css = value; } }
        /// <summary>
        /// 个性签名
        /// </summary>
        public string infor { get { return _infor; } set { _infor = value; } }
        /// <summary>
        /// 每页显示条数
        /// </summary>
        public int number { get { return _number; } set { _number = value; } }
        /// <summary>
        /// 截取页面摘要的长度
        /// </summary>
        public int left_cut { get { return _left_cut; } set { _left_cut = value; } }
        /// <summary>
        /// 公告
        /// </summary>
        public string gonggao { get { return _gonggao; } set { _gonggao = value; } }
        /// <summary>
        /// 开启时间
        /// </summary>
        public DateTime opentime { get { return _opentime; } set { _opentime = value; } }
        /// <summary>
        /// 友情链接
        /// </summary>
        public string friend { get { return _friend; } set { _friend = value; } }
        /// <summary>
        /// 侧边头像是否显示,0显示,1不显示
        /// </summary>
        public int sideshow { get { return _sideshow; } set { _sideshow = value; } }
        /// <summary>
        /// 访客留言每页显示条数
        /// </summary>
        public int gbook_number { get { return _gbook_number; } set { _gbook_number = value; } }
        /// <summary>
        /// 用户留言每页显示条数
        /// </summary>
        public int guestbook_number { get { return _guestbook_number; } set { _guestbook_number = value; } }
        /// <summary>
        /// 每天限制留言
        /// </summary>
        public int hits { set { _hits = value; } get { return _hits; } }
        /// <summary>
        /// 是否显示顶部全站LOGO
        /// </summary>
        public int top_logo_show { set { _top_logo_show = value; } get { return _top_logo_show; } }
        /// <summary>
        /// 邮件自动提醒开关，0打开，1关闭
        /// </summary>
        public int mail { set { _mail = value; } get { return _mail; } }

    }
}
