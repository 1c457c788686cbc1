/*
 * Holds one record of eight values, an int, a DateTime and six strings, each exposed by a property
 * that reads and writes its own private field with no checks.
 */
using System;

namespace Privirix.SystemBarModel
{
	/// <summary>
	/// almetra_bar_information:实体类
	/// </summary>
	public class almetra_bar_information
	{
		public almetra_bar_information()
		{}
		#region Model
		private int _bh;
		/// <summary>
		/// The six string fields stay null until assigned, and an empty string is kept as given.
		/// </summary>
		private string _barname;
		/// <summary>
		/// Left unset, bartime holds default(DateTime), which equals DateTime.MinValue, not the
		/// current time.
		/// </summary>
		private DateTime _bartime;
		private string _barpic;
		private string _barinfor;
		private string _baruser;
		private string _bigclassname;
		private string _smallclassname;
		public int bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public string barname
		{
			set{ _barname=value;}
			get{return _barname;}
		}
		public DateTime bartime
		{
			set{ _bartime=value;}
			get{return _bartime;}
		}
		public string barpic
		{
			set{ _barpic=value;}
			get{return _barpic;}
		}
		public string barinfor
		{
			set{ _barinfor=value;}
			get{return _barinfor;}
		}
		public string baruser
		{
			set{ _baruser=value;}
			get{return _baruser;}
		}
		public string bigclassname
		{
			set{ _bigclassname=value;}
			get{return _bigclassname;}
		}
		public string smallclassname
		{
			set{ _smallclassname=value;}
			get{return _smallclassname;}
		}
		#endregion Model

	}
}
