/*
 * Regenerates one static question page per row of almetra_ask_news for a signed-in admin. It reads
 * the shared page template once, then for each row fills a fresh copy of it with that row's
 * HTML-encoded fields. The result is written under a folder path built from the row's class names.
 * When the files are written, the admin is sent back to the management page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBase;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;


public partial class admin_know_template_fresh : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the admin session key, the redirect ends the request, so no template is read and
        // no file is written.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        string pageText;
        string template;
        StreamReader sr1 = File.OpenText(Server.MapPath("../zhidao/template.aspx"));
        pageText = sr1.ReadToEnd();
        // template keeps the untouched text so each question can start from a fresh copy.
        template = pageText;
        sr1.Close();

        SqlConnection conn = db.CreateConnection();
        conn.Open();
       

        string sql = "select * from almetra_ask_news";

        SqlDataAdapter da = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        // All rows land in the table named "bb", which the loop below reads by index.
        da.Fill(ds, "bb");
        for (int i = 0; i < da.Fill(ds, "bb"); i++)
        {
            pageText = template;
            // Values are HTML-encoded before insertion, so a title of "<b>" appears on the page as
            // "&lt;b&gt;" rather than as markup.
            pageText = Regex.Replace(pageText, "E_title", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["title"].ToString())); 
            pageText = Regex.Replace(pageText, "E_money", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["money"].ToString())); 
            pageText = Regex.Replace(pageText, "E_bc", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["bigclassname"].ToString()));
            pageText = Regex.Replace(pageText, "E_sc", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["smallclassname"].ToString()));
            pageText = Regex.Replace(pageText, "E_now", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["time"].ToString()));
            pageText = Regex.Replace(pageText, "E_content", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["content"].ToString()));
            pageText = Regex.Replace(pageText, "E_num", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["bh"].ToString()));
            pageText = Regex.Replace(pageText, "E_user", HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["username"].ToString()));

            // The file is named after the bh value and overwrites any existing page. The
            // bigclassname/smallclassname folders must already exist, or File.CreateText throws.
            StreamWriter sw1 = File.CreateText(Server.MapPath("../question/" + ds.Tables["bb"].Rows[i]["bigclassname"].ToString() + "/"
                                                  + ds.Tables["bb"].Rows[i]["smallclassname"].ToString() + "/"
                                                  + ds.Tables["bb"].Rows[i]["bh"].ToString() + ".aspx"));
           sw1.Write(pageText);
            sw1.Close();

        }

        sr1.Close();
        conn.Close();
        // Control reaches this redirect only after every file has been written.
        Response.Redirect("know_manage.aspx");
    }
}
