using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Privirix.SystemBase
{
    /// <summary>
    /// Runs SQL against the connection of db.CreateConnection().
    /// </summary>
    public class SQLHelper
    {
        /// <summary>
        /// How the callers name the command they pass to DataAdapter; every value fills the DataSet.
        /// </summary>
        public enum SDACmd { select, Text, Open, ExecuteNonquery, SelectCommand, ExecuteReader, EX_Execute, NULL, SqlCommand }

        /// <summary>
        /// The blog owner whose blog the request shows: query username, else the member numbered by query uid,
        /// else (links inside a blog: paging, categories, search) the owner of the blog last shown.
        /// </summary>
        public string username
        {
            get
            {
                HttpContext context = HttpContext.Current;
                string name = context.Request.QueryString["username"];
                string uid = context.Request.QueryString["uid"];
                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(uid))
                {
                    HttpCookie last = context.Request.Cookies["blog_username"];
                    return last == null ? null : HttpUtility.UrlDecode(last.Value);
                }
                if (string.IsNullOrEmpty(name))
                {
                    using (SqlDataReader dr = ExecReader("select name from almetra_cms_usertete where bh=@bh", new SqlParameter("@bh", uid)))
                    {
                        name = dr.Read() ? dr["name"].ToString() : null;
                    }
                }
                if (name != null)
                {
                    context.Response.Cookies.Add(new HttpCookie("blog_username", HttpUtility.UrlEncode(name)));
                }
                return name;
            }
        }

        public static int ExecNonQuery(string sql, params SqlParameter[] parms)
        {
            using (SqlConnection conn = db.CreateConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddRange(parms);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs an insert that ends in SELECT @@IDENTITY and returns the new identity.
        /// </summary>
        public static int ExecNonQuery(string sql, bool returnIdentity)
        {
            using (SqlConnection conn = db.CreateConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                conn.Open();
                if (!returnIdentity)
                {
                    return cmd.ExecuteNonQuery();
                }
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// The reader closes its connection when it is closed.
        /// </summary>
        public static SqlDataReader ExecReader(string sql, params SqlParameter[] parms)
        {
            SqlConnection conn = db.CreateConnection();
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddRange(parms);
            conn.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public static DataSet DataAdapter(string sql)
        {
            return DataAdapter(sql, SDACmd.select, "sqlTable");
        }

        public static DataSet DataAdapter(string sql, SDACmd cmd, string table, params SqlParameter[] parms)
        {
            using (SqlConnection conn = db.CreateConnection())
            {
                SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                sda.SelectCommand.Parameters.AddRange(parms);
                DataSet ds = new DataSet();
                sda.Fill(ds, table);
                return ds;
            }
        }
    }
}
