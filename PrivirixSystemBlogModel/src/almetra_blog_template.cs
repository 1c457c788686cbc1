//<summary>
//日期:2012-4-27
//</summary>

namespace Privirix.SystemBlogModel
{
    /// <summary>
    /// 自定义模版列表
    /// </summary>
    public class almetra_blog_template
    {
        /// <summary>
        /// Plain data holder with no checks. Unset strings stay null and bh stays 0, so callers
        /// must fill every field before use.
        /// </summary>
        private int _bh;
        private string _template_name;
        private string _template_css;
        private string _template_image;

        /// <summary>
        /// 编号
        /// </summary>
        public int bh { get { return _bh; } set { _bh = value; } }
        /// <summary>
        /// css样式名称
        /// </summary>
        public string template_name { get { return _template_name; } set { _template_name = value; } }
        /// <summary>
        /// css样式名字
        /// </summary>
        public string template_css { get { return _template_css; } set { _template_css = value; } }
        /// <summary>
        /// 图片
        /// </summary>
        public string template_image { get { return _template_image; } set { _template_image = value; } }
    }
}
