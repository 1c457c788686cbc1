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
        /// The blog owner whose blog the request shows: query username, else the member numbered by query uid.
        /// </summary>
        public string username
        {
            get
            {
                HttpRequest request = HttpContext.Current.Request;
                if (!string.IsNullOrEmpty(request.QueryString["username"]))
                {
                    return request.QueryString["username"];
                }
                SqlDataReader dr = ExecReader("select name from almetra_cms_usertete where bh=@bh", new SqlParameter("@bh", request.QueryString["uid"] ?? ""));
                using (dr)
                {
                    return dr.Read() ? dr["name"].ToString() : null;
                }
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
