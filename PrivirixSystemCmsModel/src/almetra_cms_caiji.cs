/*
 * Holds one settings record of twenty-two values: names, two category strings, a URL, a code
 * string, start/end string pairs for title, author, time, body, class page and class URL, and two
 * int settings. Every property is a plain pass-through to its private field, so values are kept
 * exactly as set. Strings start as null and ints as 0 until a caller assigns them.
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
	/// almetra_cms_caiji 的摘要说明
	/// </summary>
	public class almetra_cms_caiji
	{
		private int _bh;
		private string _cj_name;
		/// <summary>
		/// The target categories are strings here, while almetra_cms_news stores its category as an
		/// int.
		/// </summary>
		private string _cj_bigclassname;
		/// <summary>
		/// Also a string, like cj_bigclassname, so neither category field can hold an int id
		/// without a conversion.
		/// </summary>
		private string _cj_smallclassname;
		/// <summary>
		/// An int that defaults to 0. The class limits it to no range, so what each number selects
		/// is decided by the code that reads it.
		/// </summary>
		private int _cj_type;
		private string _cj_come;
		private string _cj_url;
		private string _cj_code;
		/// <summary>
		/// Each _start field has an _end field with the same stem. The class keeps them
		/// independent, so nothing checks that both halves of a pair are set or that they differ.
		/// </summary>
		private string _cj_title_start;
		private string _cj_title_end;
		private string _cj_author_start;
		private string _cj_author_end;
		private string _cj_time_start;
		private string _cj_time_end;
		private string _cj_body_start;
		private string _cj_body_end;
		/// <summary>
		/// Plain int, 0 until set. No lower or upper bound is enforced, so negatives are accepted.
		/// </summary>
		private int _cj_num;
		private string _cj_class_page_start;
		private string _cj_class_page_end;
		private string _cj_class_url_start;
		private string _cj_class_url_end;
		/// <summary>
		/// A separate string from cj_url. Setting one never changes the other.
		/// </summary>
		private string _cj_url_title;
		   /// <summary>
		/// 编号
		/// </summary>
		public int bh
		{
			get{ return _bh; }
			set{ _bh = value; }
		}
		public string cj_name
		{
			get{ return _cj_name; }
			set{ _cj_name = value; }
		}
		public string cj_bigclassname
		{
			get{ return _cj_bigclassname; }
			set{ _cj_bigclassname = value; }
		}
		public string cj_smallclassname
		{
			get{ return _cj_smallclassname; }
			set{ _cj_smallclassname = value; }
		}
		/// <summary>
		/// 列表类型
		/// </summary>
		public int cj_type
		{
			get{ return _cj_type; }
			set{ _cj_type = value; }
		}
		public string cj_come
		{
			get{ return _cj_come; }
			set{ _cj_come = value; }
		}
		public string cj_url
		{
			get{ return _cj_url; }
			set{ _cj_url = value; }
		}
		/// <summary>
		/// 编码
		/// </summary>
		public string cj_code
		{
			get{ return _cj_code; }
			set{ _cj_code = value; }
		}
		public string cj_title_start
		{
			get{ return _cj_title_start; }
			set{ _cj_title_start = value; }
		}
		public string cj_title_end
		{
			get{ return _cj_title_end; }
			set{ _cj_title_end = value; }
		}
		public string cj_author_start
		{
			get{ return _cj_author_start; }
			set{ _cj_author_start = value; }
		}
		public string cj_author_end
		{
			get{ return _cj_author_end; }
			set{ _cj_author_end = value; }
		}
		public string cj_time_start
		{
			get{ return _cj_time_start; }
			set{ _cj_time_start = value; }
		}
		public string cj_time_end
		{
			get{ return _cj_time_end; }
			set{ _cj_time_end = value; }
		}
		public string cj_body_start
		{
			get{ return _cj_body_start; }
			set{ _cj_body_start = value; }
		}
		public string cj_body_end
		{
			get{ return _cj_body_end; }
			set{ _cj_body_end = value; }
		}
		public int cj_num
		{
			get{ return _cj_num; }
			set{ _cj_num = value; }
		}
		public string cj_class_page_start
		{
			get{ return _cj_class_page_start; }
			set{ _cj_class_page_start = value; }
		}
		public string cj_class_page_end
		{
			get{ return _cj_class_page_end; }
			set{ _cj_class_page_end = value; }
		}
		public string cj_class_url_start
		{
			get{ return _cj_class_url_start; }
			set{ _cj_class_url_start = value; }
		}
		public string cj_class_url_end
		{
			get{ return _cj_class_url_end; }
			set{ _cj_class_url_end = value; }
		}
		public string cj_url_title
		{
			get{ return _cj_url_title; }
			set{ _cj_url_title = value; }
		}
	}
}
