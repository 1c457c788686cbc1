/*
 * Plain data holder of two ints and a string, each property passing straight through to its
 * private field with no checks.
 */
namespace Privirix.SystemBarModel
{
	/// <summary>
	/// almetra_bar_mybar:实体类
	/// </summary>
	public class almetra_bar_mybar
	{
		public almetra_bar_mybar()
		{}
		#region Model
		private int _bh;
		private int _barname;
		private string _username;
		public int bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public int barname
		{
			set{ _barname=value;}
			get{return _barname;}
		}
		public string username
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
