namespace Privirix.SystemBlogModel
{
    /// <summary>
    /// One row per user category: username scopes it, and a post refers to it by bh through
    /// almetra_blog_news.bigclassname, not by name.
    /// </summary>
    public class almetra_blog_bigclassname
    {
        /// <summary>
        /// bh is the key that posts store in their int bigclassname field, so renumbering it
        /// orphans existing posts.
        /// </summary>
        private int _bh;
        private string _username;
        private string _bigclassname;
        private string _chinesename;

        /// <summary>
        /// 编号
        /// </summary>
        public int bh { get { return _bh; } set { _bh = value; } }
        /// <summary>
        /// 用户名
        /// </summary>
        public string username { get { return _username; } set { _username = value; } }
        /// <summary>
        /// 英文名
        /// </summary>
        public string bigclassname { get { return _bigclassname; } set { _bigclassname = value; } }
        /// <summary>
        /// 中文名
        /// </summary>
        public string chinesename { get { return _chinesename; } set { _chinesename = value; } }

    }
}
