/*
 * Keeps hit counters for rows of almetra_cms_news and almetra_cms_downloads. The one-argument
 * methods read the stored hits value for a bh, add one and write it back. The two-argument methods
 * write a value the caller supplies. Each method then copies the resulting count as a string into
 * a public field, hits for news and dhits for downloads, so a caller can read it on this instance
 * after the call. Every method opens its own connection for the duration of the call.
 */
using System;
using System.Data;using Privirix.ISystemBase;
using System.Data.SqlClient;
using Privirix.SystemBase;

namespace Privirix.SystemCms
{

    public class System_basic : ISystemCms_Base
    {
        #region 点击量模块
        //---------读取浏览量---------------
        public string hits;
        /// <summary>
        /// Same as hits, but set by downloads_hits_add.
        /// </summary>
        public string dhits;



        /// <summary>
        /// Reads the count and writes it back as two statements on one connection: the SELECT
        /// supplies the old value and the UPDATE stores it plus one.
        /// </summary>
        public void news_hits_add(string bh)
        {
            SqlConnection myConnection = db.CreateConnection();
            myConnection.Open();
            try
            {

                string sqlhits = "select hits from almetra_cms_news where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(sqlhits, myConnection);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                // Only the first matching row is used. If no row matches, Rows[0] throws and the
                // finally block still closes the connection. A NULL hits value turns into an empty
                // string here, and Convert.ToInt32 then throws FormatException.
                string shits = ds.Tables["aa"].Rows[0]["hits"].ToString();
                int ihits = Convert.ToInt32(shits);
                ihits++;
                // The new count is an int built by this code, so it is put into the SQL text
                // directly; for example, a stored value of 41 produces "set hits=42".
                string sqlupdate = "update almetra_cms_news set hits=" + ihits + " where bh=@bh";
                SqlCommand myCommand = new SqlCommand(sqlupdate, myConnection);
                myCommand.Parameters.AddWithValue("@bh", bh ?? "");
                myCommand.ExecuteNonQuery();
                // The field is assigned only after ExecuteNonQuery returns, so it never holds a
                // count that was not written.
                hits = ihits.ToString();
            }
            finally
            {
                myConnection.Close();
            }
        }

        /// <summary>
        /// Sets the count to hit exactly as given, sent as a string parameter. hits receives hit
        /// itself, so a null argument leaves hits null even though an empty string was sent.
        /// </summary>
        public void news_hits_add(string bh, string hit)
        {
            SqlConnection myConnection = db.CreateConnection();
            myConnection.Open();
            string sqlupdate = "update almetra_cms_news set hits=@hits where bh=@bh";
            SqlCommand myCommand = new SqlCommand(sqlupdate, myConnection);
            myCommand.Parameters.AddWithValue("@hits", hit ?? "");
            myCommand.Parameters.AddWithValue("@bh", bh ?? "");
            myCommand.ExecuteNonQuery();
            hits = hit;
            myConnection.Close();
        }

        /// <summary>
        /// Same read, add one and write sequence as news_hits_add(string), but against
        /// almetra_cms_downloads, with the result kept in dhits.
        /// </summary>
        public void downloads_hits_add(string bh)
        {
            SqlConnection myConnection = db.CreateConnection();
            myConnection.Open();
            try
            {

                string sqlDhits = "select hits from almetra_cms_downloads where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(sqlDhits, myConnection);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                string shits = ds.Tables["aa"].Rows[0]["hits"].ToString();
                int ihits = Convert.ToInt32(shits);
                ihits++;
                string sqlupdate = "update almetra_cms_downloads set hits=" + ihits + " where bh=@bh";
                SqlCommand myCommand = new SqlCommand(sqlupdate, myConnection);
                myCommand.Parameters.AddWithValue("@bh", bh ?? "");
                myCommand.ExecuteNonQuery();
                dhits = ihits.ToString();
            }
            finally
            {
                myConnection.Close();
            }
        }

        /// <summary>
        /// Downloads counterpart of news_hits_add(string, string); dhits receives hit unchanged.
        /// </summary>
        public void downloads_hits_add(string bh, string hit)
        {
            SqlConnection myConnection = db.CreateConnection();
            myConnection.Open();
            string sqlupdate = "update almetra_cms_downloads set hits=@hits where bh=@bh";
            SqlCommand myCommand = new SqlCommand(sqlupdate, myConnection);
            myCommand.Parameters.AddWithValue("@hits", hit ?? "");
            myCommand.Parameters.AddWithValue("@bh", bh ?? "");
            myCommand.ExecuteNonQuery();
            dhits = hit;
            myConnection.Close();
        }
        #endregion
    }
}
