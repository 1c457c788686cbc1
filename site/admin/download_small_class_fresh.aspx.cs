/*
 * Regenerates the static .aspx pages for every download record in one small class, given by the
 * smallclassname query string, for a signed-in admin. It loads a page template, fills its
 * placeholders from each record and writes one file per record under ../downloads, then redirects
 * to the class manager. If the "active" app setting is not "1", it only redirects with a status
 * message.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;
using Privirix.SystemBase;
using System.Text.RegularExpressions;

public partial class admin_download_small_class_fresh : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so the rest of Page_Load does not run
        // without the admin session value.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // Generation runs only when the "active" setting is exactly "1"; any other value leads to
        // the redirect at the end.
        if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
        {
            string pageText, infor;
            SqlConnection myconn3 = db.CreateConnection();
            myconn3.Open();
            string sql3 = "select * from almetra_cms_example";
            SqlDataAdapter apt3 = new SqlDataAdapter(sql3, myconn3);
            DataSet ds3 = new DataSet();
            apt3.Fill(ds3, "bb");
            string sql4 = "select * from almetra_cms_downloads where smallclassname=@smallclassname";
            SqlCommand cmd4 = new SqlCommand(sql4, myconn3);
            // A missing query value becomes the empty string, which selects records whose
            // smallclassname is empty.
            cmd4.Parameters.AddWithValue("@smallclassname", Request.QueryString["smallclassname"] ?? "");
            SqlDataAdapter apt4 = new SqlDataAdapter(cmd4);
            DataSet ds4 = new DataSet();
            apt4.Fill(ds4, "cc");
            // The loop bound is the row count this Fill call reports.
            int toi = apt4.Fill(ds4, "cc");
            for (int j = 0; j < toi; j++)
            {
                infor = ds4.Tables["cc"].Rows[j]["infor"].ToString();
                // Each "dorbeno" in the record text becomes an apostrophe before the text goes
                // into the page.
                infor = Regex.Replace(infor, @"dorbeno", "'");
                // The page template is read from the second row of almetra_cms_example, so that
                // table needs at least two rows.
                pageText = ds3.Tables["bb"].Rows[1]["example"].ToString();
                // Each E_ token in the template is swapped for a column of the current record.
                pageText = Regex.Replace(pageText, @"E_name", ds4.Tables["cc"].Rows[j]["name"].ToString());
                pageText = Regex.Replace(pageText, @"E_pic", ds4.Tables["cc"].Rows[j]["pic"].ToString());
                pageText = Regex.Replace(pageText, @"E_infor", infor);
                pageText = Regex.Replace(pageText, @"E_bigclassname", ds4.Tables["cc"].Rows[j]["bigclassname"].ToString());
                pageText = Regex.Replace(pageText, @"E_place", ds4.Tables["cc"].Rows[j]["place"].ToString());
                pageText = Regex.Replace(pageText, @"E_now", ds4.Tables["cc"].Rows[j]["time"].ToString());
                pageText = Regex.Replace(pageText, @"E_num", ds4.Tables["cc"].Rows[j]["bh"].ToString());
                // For example, bigclassname "soft", smallclassname "tools" and bh "12" give
                // ../downloads/soft/tools/12.aspx. An empty smallclassname gives
                // ../downloads/soft/12.aspx. File.CreateText overwrites an existing file, and the
                // folder must already exist.
                if (ds4.Tables["cc"].Rows[j]["smallclassname"].ToString() != "")
                {
                    StreamWriter sw1 = File.CreateText(Server.MapPath("../downloads/" + ds4.Tables["cc"].Rows[j]["bigclassname"].ToString() + "/" + ds4.Tables["cc"].Rows[j]["smallclassname"].ToString() + "/" + ds4.Tables["cc"].Rows[j]["bh"].ToString() + ".aspx"));
                    sw1.Write(pageText);
                    sw1.Close();
                }
                else
                {
                    StreamWriter sw2 = File.CreateText(Server.MapPath("../downloads/" + ds4.Tables["cc"].Rows[j]["bigclassname"].ToString() + "/" + ds4.Tables["cc"].Rows[j]["bh"].ToString() + ".aspx"));
                    sw2.Write(pageText);
                    sw2.Close();
                }
            }
            myconn3.Close();
            // The redirect takes bigclassname from the query string, not from the records.
            Response.Redirect("class_manage.aspx?type=ok&download_bigclassname=" + Request.QueryString["bigclassname"] + "");
        }
        else
        {
            Response.Redirect("template_manage.aspx?action=操作已成功,但无法生成纯静态,请在Web.config里调整");
        }
    }
}
