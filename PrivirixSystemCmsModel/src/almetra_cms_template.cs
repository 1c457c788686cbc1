/*
 * Holds one template record as a plain data object, where each property reads and writes its own
 * private backing field with no validation, conversion or side effects.
 */
namespace Privirix.SystemCmsModel
{
    /// <summary>
    /// almetra_cms_template:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class almetra_cms_template
    {

        #region Model
        /// <summary>
        /// Unset fields keep C# defaults: the two int fields start at 0 and the six string fields
        /// at null, so readers must handle null text.
        /// </summary>
        private int _bh;
        private string _name;
        private string _table;
        private string _htmlcontent;
        private string _htmlcontent_top;
        private string _htmlcontent_buttom;
        private string _tag;
        private int _htmltimes;
        public int bh
        {
            set { _bh = value; }
            get { return _bh; }
        }
        public string name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 归属表
        /// </summary>
        public string table
        {
            set { _table = value; }
            get { return _table; }
        }
        public string htmlcontent
        {
            set { _htmlcontent = value; }
            get { return _htmlcontent; }
        }
        /// <summary>
        /// The three HTML parts are stored separately, and nothing here joins them or checks that
        /// they agree.
        /// </summary>
        public string htmlcontent_top
        {
            set { _htmlcontent_top = value; }
            get { return _htmlcontent_top; }
        }
        public string htmlcontent_buttom
        {
            set { _htmlcontent_buttom = value; }
            get { return _htmlcontent_buttom; }
        }
        public string tag
        {
            set { _tag = value; }
            get { return _tag; }
        }
        /// <summary>
        /// Any int is accepted, including negatives, because the setter does no range check.
        /// </summary>
        public int htmltimes
        {
            set { _htmltimes = value; }
            get { return _htmltimes; }
        }
        #endregion Model

    }
}
