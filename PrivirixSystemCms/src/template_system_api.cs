/*
 * Manages rows of almetra_cms_example, using the same pairing of string-argument methods on their
 * own connection and object-argument methods through SQLHelper. get_system_template() copies the
 * example column of the first three rows returned by an unfiltered SELECT into news_template,
 * downloads_template and shop_template. get_system_template(bh) loads one row's example into
 * template, and get_template fills an object passed in. delete_template(string) removes a row only
 * when bh converts to a number above 3, while update_template(string) and delete_template(string,
 * string) execute whatever SQL text they receive.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemBase;

namespace Privirix.SystemCms
{
	public class template_system_api : ISystemCms_Template
	{
		# region 模板管理模块
		
		/// <summary>
		/// Rows 0, 1 and 2 of the SELECT in get_system_template() fill these three fields in that
		/// order. The query has no ORDER BY, so which rows land in them depends on the order the
		/// server returns.
		/// </summary>
		public string news_template;
		public string downloads_template;
		public string shop_template;
		/// <summary>
		/// Set by get_system_template(string); parameters named template in other methods hide this
		/// field.
		/// </summary>
		public string template;

        /// <summary>
        /// Inserts example, name and place; bh is not in the column list.
        /// </summary>
        public void insert_template(almetra_cms_example template)
        {
            string strsql = "insert into almetra_cms_example (example,name,place) values (@example,@name,@place)";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@example", template.example ?? ""),
                new SqlParameter("@name", template.name ?? ""),
                new SqlParameter("@place", template.place ?? "")
            };
            SQLHelper.ExecNonQuery(strsql, parms);
        }
		public void insert_template(string example,string name,string place)
		{
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();

            string strsql = "insert into almetra_cms_example (example,name,place) values (@example,@name,@place)";
            SqlCommand myCommand = new SqlCommand(strsql, myConnection);
            myCommand.Parameters.AddWithValue("@example", example ?? "");
            myCommand.Parameters.AddWithValue("@name", name ?? "");
            myCommand.Parameters.AddWithValue("@place", place ?? "");
            myCommand.ExecuteNonQuery();
            myConnection.Close();
		}


		/// <summary>
		/// Needs at least three rows. With fewer, a later Rows index throws after earlier fields
		/// were assigned; for example, two rows set news_template and downloads_template, then
		/// Rows[2] throws.
		/// </summary>
		public void get_system_template()
		{
			SqlConnection myConnection =db.CreateConnection();
			myConnection.Open();
			try
			{

				string strsql = "select * from almetra_cms_example";
				SqlCommand myCommand = new SqlCommand(strsql,myConnection);
				SqlDataAdapter da = new SqlDataAdapter(myCommand);
				DataSet ds = new DataSet();	
				da.Fill(ds, "aa");
	            news_template = ds.Tables["aa"].Rows[0]["example"].ToString();
	            downloads_template = ds.Tables["aa"].Rows[1]["example"].ToString();
	            shop_template = ds.Tables["aa"].Rows[2]["example"].ToString();
			}
			finally
			{
				myConnection.Close();
			}
		}

		/// <summary>
		/// Keeps only the example column of the first matching row; no match makes Rows[0] throw.
		/// </summary>
		public void get_system_template(string  bh)
		{
			SqlConnection myConnection =db.CreateConnection();
			myConnection.Open();
			try
			{

				string strsql = "select * from almetra_cms_example where bh=@bh";
				SqlCommand myCommand = new SqlCommand(strsql,myConnection);
				myCommand.Parameters.AddWithValue("@bh", bh ?? "");
				SqlDataAdapter da = new SqlDataAdapter(myCommand);
				DataSet ds = new DataSet();	
				da.Fill(ds, "aa");
        
	            template = ds.Tables["aa"].Rows[0]["example"].ToString();

			}
			finally
			{
				myConnection.Close();
			}
		}

        /// <summary>
        /// template.bh must be set before the call; the row's bh is read back through ToString and
        /// Convert.ToInt32.
        /// </summary>
        public void get_template(almetra_cms_example template)
        {
            string strsql = "select * from almetra_cms_example where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.Text, "sqlTable", new SqlParameter[] { new SqlParameter("@bh", template.bh) });

            template.example = ds.Tables["sqlTable"].Rows[0]["example"].ToString();
            template.name = ds.Tables["sqlTable"].Rows[0]["name"].ToString();
            template.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
            template.place = ds.Tables["sqlTable"].Rows[0]["place"].ToString();
        }
		
		/// <summary>
		/// Changes only example; name and place stay as they are.
		/// </summary>
		public void update_template(string template,string bh)
		{
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();
            string strsql = "update almetra_cms_example set example=@example where bh=@bh";
			SqlCommand myCommand = new SqlCommand(strsql, myConnection);
			myCommand.Parameters.AddWithValue("@example", template ?? "");
			myCommand.Parameters.AddWithValue("@bh", bh ?? "");
			myCommand.ExecuteNonQuery();
			myConnection.Close();
		}
        public void update_template(almetra_cms_example template)
        {
            string strsql = "update almetra_cms_example set example=@example where bh=@bh";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@example", template.example ?? ""),
                new SqlParameter("@bh", template.bh)
            };
            SQLHelper.ExecNonQuery(strsql, parms);
        }

		/// <summary>
		/// Executes strsql as given with no parameters, so the caller builds the complete
		/// statement.
		/// </summary>
		public void update_template(string strsql)
		{
			SqlConnection myConnection = db.CreateConnection();
			myConnection.Open();
			SqlCommand myCommand=new SqlCommand (strsql,myConnection);
			myCommand.ExecuteNonQuery();
			myConnection.Close();
		}

		/// <summary>
		/// Convert.ToInt32 runs before any connection is opened. A bh of 3 or below returns without
		/// deleting: "2" is skipped while "4" deletes. A non-numeric bh throws FormatException, and
		/// a null bh converts to 0 and is skipped.
		/// </summary>
		public void delete_template(string bh)
		{
            if (Convert.ToInt32(bh) > 3)
            {
                SqlConnection myConnection = db.CreateConnection();
                myConnection.Open();

                string strsql = "delete almetra_cms_example where bh=@bh";
                SqlCommand myCommand = new SqlCommand(strsql, myConnection);
                // bh has no null default here, but reaching this line means it converted to a
                // number above 3, so it is not null.
                myCommand.Parameters.AddWithValue("@bh", bh);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
		}
        /// <summary>
        /// Unlike delete_template(string), this method has no bh &gt; 3 check and deletes whatever
        /// row template.bh names.
        /// </summary>
        public void del_template(almetra_cms_example template)
        {
            string strsql = "delete from almetra_cms_example where bh=@bh";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter[] { new SqlParameter("@bh", template.bh) });
        }

        /// <summary>
        /// type is never read; the method executes strsql as given.
        /// </summary>
        public void delete_template(string strsql, string type)
        {
            SqlConnection myConnection = db.CreateConnection();
            myConnection.Open();
            SqlCommand myCommand = new SqlCommand(strsql, myConnection);
            myCommand.ExecuteNonQuery();
            myConnection.Close();
        }
        #endregion
	}
}
