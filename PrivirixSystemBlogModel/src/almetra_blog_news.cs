using System;

namespace Privirix.SystemBlogModel
{
	/// <summary>
	/// Post record. Counters are plain ints with no bounds or overflow checks; incrementing them is
	/// left to callers.
	/// </summary>
	public class almetra_blog_news
	{
        private int _bh;
        private string _title;
        private DateTime _time;
        private string _content;
        private string _author;
        /// <summary>
        /// Despite the name this holds the int bh of a almetra_blog_bigclassname row, not the
        /// category's English name string.
        /// </summary>
        private int _bigclassname;
        private int _type;
        /// <summary>
        /// Pinning score; a higher or lower value only matters to whatever query sorts on it,
        /// nothing here orders posts.
        /// </summary>
        private int _ordertype;
        /// <summary>
        /// hits, good and people start at 0 on a new instance, so a post built in memory reads as
        /// unviewed and unvoted.
        /// </summary>
        private int _hits;
        private int _good;
        /// <summary>
        /// people holds the down-vote count, not a person count, and good holds the up-vote count.
        /// </summary>
        private int _people;
        private string _tag;
        /// <summary>
        /// weather and level are int codes; their meaning lives outside this class, so keep stored
        /// values unchanged.
        /// </summary>
        private int _weather;
        private int _level;

        /// <summary>
        /// 编号
        /// </summary>
        public int bh { get { return _bh; } set { _bh = value; } }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get { return _title; } set { _title = value; } }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime time { get { return _time; } set { _time = value; } }
        /// <summary>
        /// 内容
        /// </summary>
        public string content { get { return _content; } set { _content = value; } }
        /// <summary>
        /// 作者
        /// </summary>
        public string author { get { return _author; } set { _author = value; } }
        /// <summary>
        /// 博文类别编号
        /// </summary>
        public int bigclassname { get { return _bigclassname; } set { _bigclassname = value; } }
        /// <summary>
        /// 博文类型
        /// </summary>
        public int type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// 置顶分值
        /// </summary>
        public int ordertype { get { return _ordertype; } set { _ordertype = value; } }
        /// <summary>
        /// 阅读次数
        /// </summary>
        public int hits { get { return _hits; } set { _hits = value; } }
        /// <summary>
        /// 赞
        /// </summary>
        public int good { get { return _good; } set { _good = value; } }
        /// <summary>
        /// 踩
        /// </summary>
        public int people { get { return _people; } set { _people = value; } }
        /// <summary>
        /// 标签
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value; } }
        /// <summary>
        /// 天气
        /// </summary>
        public int weather { get { return _weather; } set { _weather = value; } }
        /// <summary>
        /// 心情
        /// </summary>
        public int level { get { return _level; } set { _level = value; } }

	}
}
