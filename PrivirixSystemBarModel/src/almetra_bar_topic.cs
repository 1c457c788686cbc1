/*
 * Holds one record of eight values behind properties that each read and write a private field
 * directly, with no validation, so hits or barid can be any int, negative included.
 */
using System;
namespace Privirix.SystemBarModel
{
	/// <summary>
	/// almetra_bar_topic:实体类
	/// </summary>
	public class almetra_bar_topic
	{
		public almetra_bar_topic()
		{}
		#region Model
		private int _bh;
		private string _title;
		/// <summary>
		/// Unset, time holds default(DateTime), equal to DateTime.MinValue, while the strings stay
		/// null and the ints 0.
		/// </summary>
		private DateTime _time;
		private string _author;
		private string _content;
		private int _type;
		private int _hits;
		private int _barid;
		public int bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public DateTime time
		{
			set{ _time=value;}
			get{return _time;}
		}
		public string author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public int hits
		{
			set{ _hits=value;}
			get{return _hits;}
		}
		public int barid
		{
			set{ _barid=value;}
			get{return _barid;}
		}
		#endregion Model

	}
}
