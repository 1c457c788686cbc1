using Privirix.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;

namespace Privirix.SystemCms
{
    /// <summary>
    /// vote_get fills thistextbox1 to 3 and countvote. thistextbox2 holds the options one per line,
    /// and thistextbox3 holds their keys, each followed by "|". vote_content_get fills the
    /// votecontent fields.
    /// </summary>
    public class vote_system_api
        : ISystemCms_Vote
    {
        public string thistextbox1;
        public string thistextbox2;
        public string thistextbox3;
        public int countvote;
        public string votecontent;
        public string votenum;
        public string votecontentbh;
        //建构子的定义
        public vote_system_api()
        { }

        /// <summary>
        /// Creates a poll with one option row per line of thistext, each starting at votenum 0. A
        /// null thistext throws NullReferenceException.
        /// </summary>
        public void vote_insert(string thistext, string votename, string type)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string joined = thistext.Replace("\n", "|");
            
            // Newlines become "|" and the text is split on "|", so a "|" typed inside an option
            // also splits it. "\r" stays on each line: "Red\r\nBlue" gives "Red\r" and "Blue".
            // Empty lines become empty options.
            string[] options=joined.Split('|');
            string strsql = "insert into almetra_cms_vote (votename,type) values (@votename,@type) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@votename", votename ?? "");
            cmd.Parameters.AddWithValue("@type", type ?? "");

            // The new poll key is stored as id on every option, which links the options to the
            // poll.
            string bh = cmd.ExecuteScalar().ToString();
            for (int i = 0; i < options.Length; i++)
            {
                strsql = "insert into almetra_cms_votecontent (id,votecontent,votenum) values (@id,@votecontent,'0')";
                SqlCommand cmd2 = new SqlCommand(strsql, conn);
                cmd2.Parameters.AddWithValue("@id", bh);
                cmd2.Parameters.AddWithValue("@votecontent", options[i]);
                cmd2.ExecuteNonQuery();
            }
            conn.Close();
        }


        /// <summary>
        /// Renames the poll and its options. If the line count differs from countmore, it returns
        /// false and writes nothing, so the number of options cannot change here.
        /// </summary>
        public bool vote_update(string thistext,int countmore,string votename,string type,string bhlist,string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string joined = thistext.Replace("\n", "|");
            string[] options = joined.Split('|');
            // Options are matched to keys by position. A bhlist from thistextbox3 ends with "|":
            // "5|6|" gives "5", "6", "" and only the first options.Length entries are used.
            string[] bhs = bhlist.Split('|');
            if (options.Length != countmore)
            {
                conn.Close();
                return false;
            }
            else
            {
                string strsql = "update almetra_cms_vote set votename=@votename,type=@type where bh=@bh";
                SqlCommand cmd = new SqlCommand(strsql, conn);
                cmd.Parameters.AddWithValue("@votename", votename ?? "");
                cmd.Parameters.AddWithValue("@type", type ?? "");
                cmd.Parameters.AddWithValue("@bh", bh ?? "");
                cmd.ExecuteNonQuery();
                for (int i = 0; i < options.Length; i++)
                {
                    strsql = "update almetra_cms_votecontent set votecontent=@votecontent where bh=@bh";
                    SqlCommand cmd2 = new SqlCommand(strsql, conn);
                    cmd2.Parameters.AddWithValue("@votecontent", options[i]);
                    cmd2.Parameters.AddWithValue("@bh", bhs[i]);
                    cmd2.ExecuteNonQuery();
                }
                conn.Close();
                return true;
            }
        }

        public void vote_get(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_vote where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                thistextbox1 = ds.Tables["aa"].Rows[0]["votename"].ToString();

                string strsql2 = "select * from almetra_cms_votecontent where id=@id";
                SqlDataAdapter da2 = new SqlDataAdapter(strsql2, conn);
                da2.SelectCommand.Parameters.AddWithValue("@id", bh ?? "");
                DataSet ds2 = new DataSet();
                da2.Fill(ds2, "aa2");
            
                thistextbox2 = "";
                thistextbox3 = "";
                // Fill returns the number of option rows N, so countvote and the loop bound are
                // both N, and only rows 0 to N-1 are read.
                countvote = da2.Fill(ds2, "aa2");
                for (int i = 0; i < da2.Fill(ds2, "aa2"); i++)
                {
                    if (i == da2.Fill(ds2, "aa2") - 1)
                    {
                        // The last option loses its "\r" and the others get "\n". Stored "Red\r"
                        // and "Blue" therefore rebuild "Red\r\nBlue", the form vote_insert split.
                        thistextbox2 = thistextbox2 + ds2.Tables["aa2"].Rows[i]["votecontent"].ToString().Replace("\r", "");
                    }
                    else
                    {
                        thistextbox2 = thistextbox2 + ds2.Tables["aa2"].Rows[i]["votecontent"].ToString() + "\n";
                    }
                    // Produces keys in the same order as the text lines, for example "5|6|", which
                    // is the bhlist format vote_update expects.
                    thistextbox3 = thistextbox3 + ds2.Tables["aa2"].Rows[i]["bh"].ToString() + "|";
                }
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Loads one option by its own key, not the poll id. Rows[0] throws if the key is not
        /// found.
        /// </summary>
        public void vote_content_get(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_votecontent where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                votecontentbh= ds.Tables["aa"].Rows[0]["bh"].ToString();
                votecontent= ds.Tables["aa"].Rows[0]["votecontent"].ToString();
                votenum = ds.Tables["aa"].Rows[0]["votenum"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Writes votenum + 1, computed in code from the count the caller passes: 4 is stored as 5.
        /// </summary>
        public void vote_content_update(string bh,int votenum)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            int count = votenum+1;
            string strsql = "update almetra_cms_votecontent set votenum=@votenum where bh=@bh";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@votenum", count);
            cmd.Parameters.AddWithValue("@bh", bh ?? "");
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Deletes the poll and then its options, matched by id. The two deletes are separate
        /// statements.
        /// </summary>
        public void vote_del(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "delete almetra_cms_vote where bh=@bh";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@bh", bh ?? "");
            cmd.ExecuteNonQuery();
            string strsql2 = "delete almetra_cms_votecontent where id=@id";
            SqlCommand cmd2 = new SqlCommand(strsql2, conn);
            cmd2.Parameters.AddWithValue("@id", bh ?? "");
            cmd2.ExecuteNonQuery();
            conn.Close();
        }
    }
}
