/*
 * Adds, loads, changes and removes rows of almetra_cms_caiji, whose columns hold a source name,
 * URL, encoding name and pairs of start and end marker strings. It also downloads a page and cuts
 * out the text between two markers. Most operations come in two forms: one takes loose strings or
 * fills this object's public fields, and the other reads or writes an almetra_cms_caiji model
 * through SQLHelper. All parameterised SQL goes through make_params, which names values by
 * position, so argument order must match the placeholders. get_page leaves its text in pagestr and
 * get_title leaves its result in title, so callers read those fields after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

using Privirix.SystemBase;

namespace Privirix.SystemCms
{
    public class caiji_system_api : ISystemBase.ISystemCms_Caiji
    {
        /// <summary>
        /// Holds the text of the last page downloaded by get_page.
        /// </summary>
        public string pagestr;
        /// <summary>
        /// Holds the result of get_title, or the literal string "false" when extraction threw.
        /// </summary>
        public string title;

        /// <summary>
        /// These fields mirror the almetra_cms_caiji columns of the same names. caiji_get(string)
        /// fills them, all as strings.
        /// </summary>
        public string cj_name;
        public string cj_bigclassname;
        public string cj_smallclassname;

        public string cj_type;
        public string cj_come;
        public string cj_url;
        public string cj_code;

        public string cj_title_start;
        public string cj_title_end;

        public string cj_author_start;
        public string cj_author_end;

        public string cj_time_start;
        public string cj_time_end;

        public string cj_body_start;
        public string cj_body_end;

        public string cj_num;

        public string cj_class_page_start;
        public string cj_class_page_end;

        public string cj_class_url_start;
        public string cj_class_url_end;

        public string cj_url_title;

        public caiji_system_api()
        { 

        }

        private static SqlParameter[] make_params(params object[] values)
        {
            SqlParameter[] parameters = new SqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new SqlParameter("@p" + i, values[i] ?? "");
            }
            return parameters;
        }

        public void caiji_add(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url, string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title)
        {
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            string strsql = "insert into almetra_cms_caiji (cj_name,cj_bigclassname,cj_smallclassname,cj_type,cj_come,cj_url,cj_code,cj_title_start,cj_title_end,cj_author_start,cj_author_end,cj_time_start,cj_time_end,cj_body_start,cj_body_end,cj_num,cj_class_page_start,cj_class_page_end,cj_class_url_start,cj_class_url_end,cj_url_title) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";
            SqlCommand Cmd = new SqlCommand(strsql, myConn);
            Cmd.Parameters.AddRange(make_params(cj_name, cj_bigclassname, cj_smallclassname, cj_type, cj_come, cj_url, cj_code, cj_title_start, cj_title_end, cj_author_start, cj_author_end, cj_time_start, cj_time_end, cj_body_start, cj_body_end, cj_num, cj_class_page_start, cj_class_page_end, cj_class_url_start, cj_class_url_end, cj_url_title));
            Cmd.ExecuteNonQuery();
            myConn.Close();
        }

        /// <summary>
        /// Runs the same insert through SQLHelper, taking every value from the model in column
        /// order. The model's bh is not written.
        /// </summary>
        public void caiji_add(Privirix.SystemCmsModel.almetra_cms_caiji caiji)
        {
            string strsql = "insert into almetra_cms_caiji (cj_name,cj_bigclassname,cj_smallclassname,cj_type,cj_come,cj_url,cj_code,cj_title_start,cj_title_end,cj_author_start,cj_author_end,cj_time_start,cj_time_end,cj_body_start,cj_body_end,cj_num,cj_class_page_start,cj_class_page_end,cj_class_url_start,cj_class_url_end,cj_url_title) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";
            SQLHelper.ExecNonQuery(strsql, make_params(caiji.cj_name, caiji.cj_bigclassname, caiji.cj_smallclassname, caiji.cj_type, caiji.cj_come, caiji.cj_url, caiji.cj_code, caiji.cj_title_start, caiji.cj_title_end, caiji.cj_author_start, caiji.cj_author_end, caiji.cj_time_start, caiji.cj_time_end, caiji.cj_body_start, caiji.cj_body_end, caiji.cj_num, caiji.cj_class_page_start, caiji.cj_class_page_end, caiji.cj_class_url_start, caiji.cj_class_url_end, caiji.cj_url_title));
        }

        /// <summary>
        /// Loads the row with the given bh into this object's public fields. Each value goes
        /// through ToString, so DBNull becomes an empty string.
        /// </summary>
        public void caiji_get(string bh)
        {
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            try
            {
                string strsql = "select * from almetra_cms_caiji where bh=@p0";
                SqlDataAdapter myComm = new SqlDataAdapter(strsql, myConn);
                myComm.SelectCommand.Parameters.AddRange(make_params(bh));
                DataSet myDataSet = new DataSet();
                // If no row matches, Rows[0] below throws. The finally block still closes the
                // connection.
                myComm.Fill(myDataSet, "aa");
                this.cj_name = myDataSet.Tables["aa"].Rows[0]["cj_name"].ToString();
                this.cj_bigclassname = myDataSet.Tables["aa"].Rows[0]["cj_bigclassname"].ToString();
                this.cj_smallclassname = myDataSet.Tables["aa"].Rows[0]["cj_smallclassname"].ToString();
                this.cj_type = myDataSet.Tables["aa"].Rows[0]["cj_type"].ToString();
                this.cj_come = myDataSet.Tables["aa"].Rows[0]["cj_come"].ToString();
                this.cj_url = myDataSet.Tables["aa"].Rows[0]["cj_url"].ToString();
                this.cj_code = myDataSet.Tables["aa"].Rows[0]["cj_code"].ToString();
                this.cj_title_start = myDataSet.Tables["aa"].Rows[0]["cj_title_start"].ToString();
                this.cj_title_end = myDataSet.Tables["aa"].Rows[0]["cj_title_end"].ToString();
                this.cj_author_start = myDataSet.Tables["aa"].Rows[0]["cj_author_start"].ToString();
                this.cj_author_end = myDataSet.Tables["aa"].Rows[0]["cj_author_end"].ToString();
                this.cj_time_start = myDataSet.Tables["aa"].Rows[0]["cj_time_start"].ToString();
                this.cj_time_end = myDataSet.Tables["aa"].Rows[0]["cj_time_end"].ToString();
                this.cj_body_start = myDataSet.Tables["aa"].Rows[0]["cj_body_start"].ToString();
                this.cj_body_end = myDataSet.Tables["aa"].Rows[0]["cj_body_end"].ToString();
                this.cj_num = myDataSet.Tables["aa"].Rows[0]["cj_num"].ToString();
                this.cj_class_page_start = myDataSet.Tables["aa"].Rows[0]["cj_class_page_start"].ToString();
                this.cj_class_page_end = myDataSet.Tables["aa"].Rows[0]["cj_class_page_end"].ToString();
                this.cj_class_url_start = myDataSet.Tables["aa"].Rows[0]["cj_class_url_start"].ToString();
                this.cj_class_url_end = myDataSet.Tables["aa"].Rows[0]["cj_class_url_end"].ToString();
                this.cj_url_title = myDataSet.Tables["aa"].Rows[0]["cj_url_title"].ToString();
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Fills the passed model from the row whose bh equals the model's bh. A missing row makes
        /// Rows[0] throw.
        /// </summary>
        public void caiji_get(Privirix.SystemCmsModel.almetra_cms_caiji cms_caiji)
        {
            string strsql = "select * from almetra_cms_caiji where bh=@p0";
            DataSet myDataSet = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.EX_Execute, "sqlTable", make_params(cms_caiji.bh));
            cms_caiji.cj_name = myDataSet.Tables["sqlTable"].Rows[0]["cj_name"].ToString();
            cms_caiji.cj_bigclassname = myDataSet.Tables["sqlTable"].Rows[0]["cj_bigclassname"].ToString();
            cms_caiji.cj_smallclassname = myDataSet.Tables["sqlTable"].Rows[0]["cj_smallclassname"].ToString();
            // cj_type here, and cj_num below, are unboxed with (int). This throws
            // InvalidCastException unless the stored value is exactly an Int32, and DBNull also
            // throws.
            cms_caiji.cj_type = (int)myDataSet.Tables["sqlTable"].Rows[0]["cj_type"];
            cms_caiji.cj_come = myDataSet.Tables["sqlTable"].Rows[0]["cj_come"].ToString();
            cms_caiji.cj_url = myDataSet.Tables["sqlTable"].Rows[0]["cj_url"].ToString();
            cms_caiji.cj_code = myDataSet.Tables["sqlTable"].Rows[0]["cj_code"].ToString();
            cms_caiji.cj_title_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_title_start"].ToString();
            cms_caiji.cj_title_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_title_end"].ToString();
            cms_caiji.cj_author_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_author_start"].ToString();
            cms_caiji.cj_author_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_author_end"].ToString();
            cms_caiji.cj_time_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_time_start"].ToString();
            cms_caiji.cj_time_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_time_end"].ToString();
            cms_caiji.cj_body_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_body_start"].ToString();
            cms_caiji.cj_body_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_body_end"].ToString();
            cms_caiji.cj_num = (int)myDataSet.Tables["sqlTable"].Rows[0]["cj_num"];
            cms_caiji.cj_class_page_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_class_page_start"].ToString();
            cms_caiji.cj_class_page_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_class_page_end"].ToString();
            cms_caiji.cj_class_url_start = myDataSet.Tables["sqlTable"].Rows[0]["cj_class_url_start"].ToString();
            cms_caiji.cj_class_url_end = myDataSet.Tables["sqlTable"].Rows[0]["cj_class_url_end"].ToString();
            cms_caiji.cj_url_title = myDataSet.Tables["sqlTable"].Rows[0]["cj_url_title"].ToString();
        }

        /// <summary>
        /// Runs the given SQL text as it is, on its own connection and with no parameters.
        /// </summary>
        public void caiji_update(string strsql)
        {
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            SqlCommand Cmd = new SqlCommand(strsql, myConn);
            Cmd.ExecuteNonQuery();
            myConn.Close();
        }

        public void caiji_update(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url, string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title, string cj_bh)
        {
            string strsql = "update almetra_cms_caiji set cj_name=@p0,cj_bigclassname=@p1,cj_smallclassname=@p2,cj_type=@p3,cj_come=@p4,cj_url=@p5,cj_code=@p6,cj_title_start=@p7,cj_title_end=@p8,cj_author_start=@p9,cj_author_end=@p10,cj_time_start=@p11,cj_time_end=@p12,cj_body_start=@p13,cj_body_end=@p14,cj_num=@p15,cj_class_page_start=@p16,cj_class_page_end=@p17,cj_class_url_start=@p18,cj_class_url_end=@p19,cj_url_title=@p20 where bh=@p21";
            SQLHelper.ExecNonQuery(strsql, make_params(cj_name, cj_bigclassname, cj_smallclassname, cj_type, cj_come, cj_url, cj_code, cj_title_start, cj_title_end, cj_author_start, cj_author_end, cj_time_start, cj_time_end, cj_body_start, cj_body_end, cj_num, cj_class_page_start, cj_class_page_end, cj_class_url_start, cj_class_url_end, cj_url_title, cj_bh));
        }

        public void caiji_update(Privirix.SystemCmsModel.almetra_cms_caiji cms_caiji)
        {
            string strsql = "update almetra_cms_caiji set cj_name=@p0,cj_bigclassname=@p1,cj_smallclassname=@p2,cj_type=@p3,cj_come=@p4,cj_url=@p5,cj_code=@p6,cj_title_start=@p7,cj_title_end=@p8,cj_author_start=@p9,cj_author_end=@p10,cj_time_start=@p11,cj_time_end=@p12,cj_body_start=@p13,cj_body_end=@p14,cj_num=@p15,cj_class_page_start=@p16,cj_class_page_end=@p17,cj_class_url_start=@p18,cj_class_url_end=@p19,cj_url_title=@p20 where bh=@p21";
            SQLHelper.ExecNonQuery(strsql, make_params(cms_caiji.cj_name, cms_caiji.cj_bigclassname, cms_caiji.cj_smallclassname, cms_caiji.cj_type, cms_caiji.cj_come, cms_caiji.cj_url, cms_caiji.cj_code, cms_caiji.cj_title_start, cms_caiji.cj_title_end, cms_caiji.cj_author_start, cms_caiji.cj_author_end, cms_caiji.cj_time_start, cms_caiji.cj_time_end, cms_caiji.cj_body_start, cms_caiji.cj_body_end, cms_caiji.cj_num, cms_caiji.cj_class_page_start, cms_caiji.cj_class_page_end, cms_caiji.cj_class_url_start, cms_caiji.cj_class_url_end, cms_caiji.cj_url_title, cms_caiji.bh));
        }

        /// <summary>
        /// Deletes the row with the given bh; if no row matches, nothing changes.
        /// </summary>
        public void caiji_del(string bh)
        {
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            string strsql = "delete from almetra_cms_caiji where bh=@p0";
            SqlCommand Cmd = new SqlCommand(strsql, myConn);
            Cmd.Parameters.AddRange(make_params(bh));
            Cmd.ExecuteNonQuery();
            myConn.Close();
        }

        /// <summary>
        /// Does the same delete through SQLHelper, keyed on the model's bh.
        /// </summary>
        public void caiji_del(Privirix.SystemCmsModel.almetra_cms_caiji cms_caiji)
        {
            string strsql = "delete from almetra_cms_caiji where bh=@p0";
            SQLHelper.ExecNonQuery(strsql, make_params(cms_caiji.bh));
        }

        /// <summary>
        /// type chooses the decoding. Only the exact string "utf-8" selects UTF-8, and any other
        /// value, null included, selects gb2312.
        /// </summary>
        public void get_page(string url, string type)
        {
            Encoding code = Encoding.UTF8;
            if (type == "utf-8")
            {
                code = Encoding.UTF8;
            }
            else
            {
                code = Encoding.GetEncoding("gb2312");
            }
            WebClient wc = new WebClient();

            // Sends the process's default network credentials with the request.
            wc.Credentials = CredentialCache.DefaultCredentials;
            wc.Encoding = code;
            // DownloadString throws WebException on failure, leaving pagestr unchanged.
            pagestr = wc.DownloadString(url);
        }

        /// <summary>
        /// The pagestr parameter shadows the field of the same name, and reassigning it never
        /// changes the field. Only title is written.
        /// </summary>
        public void get_title(string start, string end, string pagestr)
        {
            try
            {
                // Cuts away everything up to and including the first start marker. With
                // "<h1>Hello</h1>" and start "<h1>", title_start is 0 and the remainder is
                // "Hello</h1>".
                int title_start = pagestr.IndexOf(start);
                pagestr = pagestr.Substring(title_start + start.Length, pagestr.Length - title_start - start.Length);
                // Takes the text before the first end marker and trims it. With "</h1>", title_end
                // is 5 and title becomes "Hello".
                int title_end = pagestr.IndexOf(end);
                title = pagestr.Substring(0, title_end).Trim();
            }
            catch
            {
                // Any exception sets title to "false". Examples are an end marker that is absent,
                // which gives IndexOf -1 and makes Substring throw, or a null input.
                title = "false";
            }
        }
    }
}
