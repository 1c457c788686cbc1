//<summary>
//功能:数据层,博客留言表
//日期:2012-5-8
//</summary>

namespace Privirix.SystemBlogModel
{
    /// <summary>
    /// 留言表
    /// </summary>
    public class almetra_blog_guestbook
    {
        /// <summary>
        /// Guestbook message. username is the writer, belong is the blog owner it was left for.
        /// </summary>
        private int _bh;
        private string _username;
        private string _content;
        /// <summary>
        /// url, email and pic are optional visitor details and may be null.
        /// </summary>
        private string _url;
        private string _email;
        /// <summary>
        /// belong must match a almetra_blog_information username for the message to show on that
        /// blog.
        /// </summary>
        private string _belong;
        private string _pic;

        /// <summary>
        /// 编号
        /// </summary>
        public int bh { get { return _bh; } set { _bh = value; } }
        /// <summary>
        /// 用户名
        /// </summary>
        public string username { get { return _username; } set { _username = value; } }
        /// <summary>
        /// 内容
        /// </summary>
        public string content { get { return _content; } set { _content = value; } }
        /// <summary>
        /// 网址
        /// </summary>
        public string url { get { return _url; } set { _url = value; } }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get { return _email; } set { _email = value; } }
        /// <summary>
        /// 所属用户
        /// </summary>
        public string belong { get { return _belong; } set { _belong = value; } }
        /// <summary>
        /// 图片
        /// </summary>
        public string pic { get { return _pic; } set { _pic = value; } }

    }
}
