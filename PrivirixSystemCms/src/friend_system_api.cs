/*
 * Creates, reads, updates and deletes rows of almetra_cms_friends, with each operation in two
 * forms. One form takes loose string arguments, opens a connection from db.CreateConnection and
 * binds them with AddWithValue. The other takes an almetra_cms_friends object and hands the SQL
 * and a SqlParameter array to SQLHelper. friend_get(string) copies the row into this instance's
 * public fields, while friend_get(object) writes the row back into the object passed in. Null
 * string values are sent as empty strings, and the object forms that filter on bh pass friend.bh
 * as it is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Privirix.ISystemBase;
using Privirix.SystemBase;

using Privirix.SystemCmsModel;

namespace Privirix.SystemCms
{
	public class friend_system_api : ISystemCms_Friend
	{
        # region 友情链接模块
		/// <summary>
		/// These fields are filled only by friend_get(string), from the first matching row.
		/// friend_insert and friend_update have parameters with the same names that hide these
		/// fields, so those methods leave the fields unchanged.
		/// </summary>
		public string lianjie_infor;
		public string lianjie_url;
		public string lianjie_pic;
		/// <summary>
		/// friend_get assigns this field through this.bh, because its parameter of the same name
		/// hides it.
		/// </summary>
		public  string bh;
		public string lianjie_name;

		/// <summary>
		/// The column list and the parameter names must match one to one. bh is not in the column
		/// list.
		/// </summary>
		public void friend_insert(string lianjie_name, string lianjie_infor, string lianjie_url, string lianjie_pic)
		{
			
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();
            string strsql = "insert into almetra_cms_friends (lianjie_name,lianjie_infor,lianjie_url,lianjie_pic) values (@lianjie_name,@lianjie_infor,@lianjie_url,@lianjie_pic)";
            SqlCommand myCommand = new SqlCommand(strsql, myConnection);
            myCommand.Parameters.AddWithValue("@lianjie_name", lianjie_name ?? "");
            myCommand.Parameters.AddWithValue("@lianjie_infor", lianjie_infor ?? "");
            myCommand.Parameters.AddWithValue("@lianjie_url", lianjie_url ?? "");
            myCommand.Parameters.AddWithValue("@lianjie_pic", lianjie_pic ?? "");
            myCommand.ExecuteNonQuery();
            myConnection.Close();
		}
        /// <summary>
        /// Same insert, with values taken from the object; a null friend throws
        /// NullReferenceException before any SQL runs.
        /// </summary>
        public void friend_insert(almetra_cms_friends friend)
        {
            string strsql = "insert into almetra_cms_friends (lianjie_name,lianjie_infor,lianjie_url,lianjie_pic) values (@lianjie_name,@lianjie_infor,@lianjie_url,@lianjie_pic)";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@lianjie_name", friend.lianjie_name ?? ""),
                new SqlParameter("@lianjie_infor", friend.lianjie_infor ?? ""),
                new SqlParameter("@lianjie_url", friend.lianjie_url ?? ""),
                new SqlParameter("@lianjie_pic", friend.lianjie_pic ?? "")
            };
            SQLHelper.ExecNonQuery(strsql, parms);
        }
		/// <summary>
		/// Uses only Rows[0]. When nothing matches, the indexer throws and the finally block still
		/// closes the connection.
		/// </summary>
		public void friend_get(string bh )
		{
			SqlConnection myConnection =db.CreateConnection();
			myConnection.Open();
			try
			{

				string strsql = "select * from almetra_cms_friends where bh=@bh";

				SqlCommand myCommand = new SqlCommand(strsql,myConnection);
				myCommand.Parameters.AddWithValue("@bh", bh ?? "");
				SqlDataAdapter da = new SqlDataAdapter(myCommand);
				DataSet ds = new DataSet();	
				da.Fill(ds, "aa");
				// ToString turns DBNull column values into empty strings, so a NULL column leaves
				// "" in the field.
				lianjie_name = ds.Tables["aa"].Rows[0]["lianjie_name"].ToString();
				lianjie_infor = ds.Tables["aa"].Rows[0]["lianjie_infor"].ToString();
				lianjie_url = ds.Tables["aa"].Rows[0]["lianjie_url"].ToString();
				lianjie_pic = ds.Tables["aa"].Rows[0]["lianjie_pic"].ToString();
				this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
			}
			finally
			{
				myConnection.Close();
			}
		}
        /// <summary>
        /// friend.bh selects the row and must be set before the call; the other properties are
        /// overwritten with the row's values.
        /// </summary>
        public void friend_get(almetra_cms_friends friend)
        {
            string strsql = "select * from almetra_cms_friends where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.Text, "aa", new SqlParameter[] { new SqlParameter("@bh", friend.bh) });
            friend.lianjie_name = ds.Tables["aa"].Rows[0]["lianjie_name"].ToString();
            friend.lianjie_infor = ds.Tables["aa"].Rows[0]["lianjie_infor"].ToString();
            friend.lianjie_url = ds.Tables["aa"].Rows[0]["lianjie_url"].ToString();
            friend.lianjie_pic = ds.Tables["aa"].Rows[0]["lianjie_pic"].ToString();
            // bh is read back through Convert.ToInt32, so the column value must convert to int.
            friend.bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"]);
        }
        
		/// <summary>
		/// Deletes every row whose bh matches; a bh that matches nothing runs without error and
		/// removes nothing.
		/// </summary>
		public void friend_del(string bh)
		{
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();

			string strsql="delete from almetra_cms_friends where bh=@bh";
			SqlCommand myCommand = new SqlCommand(strsql,myConnection);
			myCommand.Parameters.AddWithValue("@bh", bh ?? "");
			myCommand.ExecuteNonQuery();
			myConnection.Close();
		}
        public void friend_del(almetra_cms_friends friend)
        {
            string strsql = "delete from almetra_cms_friends where bh=@bh";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter[] { new SqlParameter("@bh", friend.bh) });
        }

		/// <summary>
		/// Writes all four columns at once, so a null argument sets its column to an empty string
		/// rather than leaving it unchanged.
		/// </summary>
		public void friend_update(string lianjie_name,string lianjie_infor,string lianjie_url,string lianjie_pic, string bh)
		{
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();

            string strsql = "update almetra_cms_friends set lianjie_name=@lianjie_name,lianjie_infor=@lianjie_infor,lianjie_url=@lianjie_url,lianjie_pic=@lianjie_pic where bh=@bh";
			SqlCommand myCommand = new SqlCommand(strsql, myConnection);
			myCommand.Parameters.AddWithValue("@lianjie_name", lianjie_name ?? "");
			myCommand.Parameters.AddWithValue("@lianjie_infor", lianjie_infor ?? "");
			myCommand.Parameters.AddWithValue("@lianjie_url", lianjie_url ?? "");
			myCommand.Parameters.AddWithValue("@lianjie_pic", lianjie_pic ?? "");
			myCommand.Parameters.AddWithValue("@bh", bh ?? "");
			myCommand.ExecuteNonQuery();
			myConnection.Close();
		}
        /// <summary>
        /// Same update taken from the object; unlike the string form, bh is passed without a null
        /// default.
        /// </summary>
        public void friend_update(almetra_cms_friends friend)
        {
            string strsql = "update almetra_cms_friends set lianjie_name=@lianjie_name,lianjie_infor=@lianjie_infor,lianjie_url=@lianjie_url,lianjie_pic=@lianjie_pic where bh=@bh";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@lianjie_name", friend.lianjie_name ?? ""),
                new SqlParameter("@lianjie_infor", friend.lianjie_infor ?? ""),
                new SqlParameter("@lianjie_url", friend.lianjie_url ?? ""),
                new SqlParameter("@lianjie_pic", friend.lianjie_pic ?? ""),
                new SqlParameter("@bh", friend.bh)
            };
            SQLHelper.ExecNonQuery(strsql, parms);
        }
		# endregion
	}
}
