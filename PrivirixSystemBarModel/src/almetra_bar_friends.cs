/*
 * Plain data holder whose three properties each pass straight through to a private field, with no
 * checks.
 */
namespace Privirix.SystemBarModel
{
	/// <summary>
	/// almetra_bar_friends:实体类
	/// </summary>
	public class almetra_bar_friends
	{
		public almetra_bar_friends()
		{}
		#region Model
		/// <summary>
		/// Unset, the ints read 0 and username reads null.
		/// </summary>
		private int _bh;
		private int _friendname;
		private string _username;
		public int bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public int friendname
		{
			set{ _friendname=value;}
			get{return _friendname;}
		}
		public string username
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
