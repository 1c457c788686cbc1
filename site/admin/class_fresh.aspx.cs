/*
 * Regenerates static article pages for one category. It runs only for a signed-in admin session,
 * and only when the "active" app setting is "1". It loads the template and every news row whose
 * bigclassname equals the query-string value, then fills the template's E_ tags with each row's
 * fields. Each result is written as an .aspx file under ../articls/, with the path checked by
 * ArticlePath first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Privirix.SystemBase;

public partial class admin_class_fresh : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect(string) ends the response, so the rest of the method does not run without a
        // session.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        // The "active" setting must exist; any value other than "1" skips generation and takes the
        // else redirect.
        if (ConfigurationManager.AppSettings["active"].ToString() == "1")
        {
            string page;
            string Neirong;
            string Sql = "select * from almetra_cms_example";
            DataSet Ds = SQLHelper.DataAdapter(Sql, SQLHelper.SDACmd.Open, "bb");
            string Strsql = "select * from almetra_cms_news where bigclassname=@bigclassname";
            // With no bigclassname in the query, the parameter is the empty string, so only rows
            // with an empty bigclassname are regenerated.
            DataSet news = SQLHelper.DataAdapter(Strsql, SQLHelper.SDACmd.Open, "cc", new SqlParameter("@bigclassname", Request.QueryString["bigclassname"] ?? ""));
            for (int i = 0; i < news.Tables["cc"].Rows.Count; i++)//生成文章静态页面
            {
                Neirong = news.Tables["cc"].Rows[i]["content"].ToString();
                // Turns every stored sqlquotemark token back into an apostrophe before the content
                // enters the page.
                Neirong = Regex.Replace(Neirong, "sqlquotemark", "'");
                // The template is read again for every article. Every E_ tag is replaced with that
                // row's values, and the first row of almetra_cms_example is the only template used.
                page = Ds.Tables["bb"].Rows[0]["example"].ToString();
                page = Regex.Replace(page, "E_title", news.Tables["cc"].Rows[i]["title"].ToString());
                page = Regex.Replace(page, "E_now", news.Tables["cc"].Rows[i]["time"].ToString());
                page = Regex.Replace(page, "E_fenlei", news.Tables["cc"].Rows[i]["bigclassname"].ToString());
                page = Regex.Replace(page, "E_sfenlei", news.Tables["cc"].Rows[i]["smallclass"].ToString());
                // Content is inserted before E_num, E_author and E_zhaiyao are replaced, so those
                // tags inside article text are substituted too.
                page = Regex.Replace(page, "E_content", Neirong);
                page = Regex.Replace(page, "E_num", news.Tables["cc"].Rows[i]["bh"].ToString());
                page = Regex.Replace(page, "E_author", news.Tables["cc"].Rows[i]["author"].ToString());
                page = Regex.Replace(page, "E_zhaiyao", news.Tables["cc"].Rows[i]["zhaiyao"].ToString());
                // Example: bigclassname "news", smallclass "3", bh "12" gives news/3/12.aspx,
                // while smallclass "" or "0" gives news/12.aspx.
                if (!string.IsNullOrEmpty(news.Tables["cc"].Rows[i]["smallclass"].ToString()) && news.Tables["cc"].Rows[i]["smallclass"].ToString() != "0")
                {
                    string filePath = ArticlePath(news.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + news.Tables["cc"].Rows[i]["smallclass"].ToString() + "/" + news.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                    // A null path means the row's values resolved outside the articles folder;
                    // that row is skipped without any message.
                    if (filePath != null)
                    {
                        // CreateText overwrites an existing page but throws if the category folder
                        // does not exist.
                        StreamWriter writer = File.CreateText(filePath);
                        writer.Write(page);
                        writer.Close();
                    }
                }
                else
                {
                    string filePath = ArticlePath(news.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + news.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                    if (filePath != null)
                    {
                        StreamWriter writer = File.CreateText(filePath);
                        writer.Write(page);
                        writer.Close();
                    }
                }
            }
            Response.Redirect("template_manage.aspx?action=操作已成功");
        }
        else
        {
            Response.Redirect("template_manage.aspx?action=操作已成功,但无法生成纯静态,请在Web.config里调整");
        }
    }

    private string ArticlePath(string relative)
    {
        // The trailing separator makes the prefix test reject sibling folders such as "articls2".
        string baseDir = Path.GetFullPath(Server.MapPath("../articls/"));
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        // GetFullPath collapses ".." segments, so the check below sees the real target.
        string full = Path.GetFullPath(Server.MapPath("../articls/" + relative));
        if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        return full;
    }
}
