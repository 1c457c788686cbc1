/*
 * Deletes the download record given by the bh query value, removes its generated page when the
 * active setting is "1", writes a diary entry under the session admin's name, and returns to the
 * manage page for the same big class. The page path comes from query class names, so it is deleted
 * only after IsInsideFolder confirms it resolves inside the downloads folder.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_downloads_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the response here, so nothing below runs without a logged-in admin.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string bh = Request.QueryString["bh"];
        string bigclassname = Request.QueryString["bigclassname"];
        string smallclassname = Request.QueryString["smallclassname"];
        almetra_cms_downloads m = new almetra_cms_downloads();
        m.bh = Convert.ToInt32(bh);
        download_system_api download_api = new download_system_api();
        download_api.del_download(m);
        //删除生成的页面
        if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
        {
            string downloadsFolder = Server.MapPath("../downloads/");
            string pagePath;
            // With no small class the page sits directly under the big class folder, for example
            // downloads/news/12.aspx.
            if (smallclassname == "")
            {
                pagePath = Server.MapPath("../downloads/" + bigclassname + "/" + bh + ".aspx");
            }
            else
            {
                pagePath = Server.MapPath("../downloads/" + bigclassname + "/" + smallclassname + "/" + bh + ".aspx");
            }
            if (IsInsideFolder(downloadsFolder, pagePath))
            {
                File.Delete(pagePath);
            }
        }
        //写日记

        almetra_cms_diary diary_mod = new almetra_cms_diary();
        diary_mod.name = Session["almetra_admin"].ToString();
        diary_mod.actiontime = DateTime.Now;
        diary_mod.action = Session["almetra_admin"].ToString() + "成功的删除了下载新闻";
        diary_mod.ip = this.Page.Request.UserHostAddress;

        diary_system_api diary_api = new diary_system_api();
        diary_api.diary_insert(diary_mod);
        Response.Redirect("downloads_manage.aspx?bigclassname=" + bigclassname + "");
    }

    private static bool IsInsideFolder(string baseFolder, string path)
    {
        // Resolving both paths fully first means ".." segments in the class names are collapsed
        // before the prefix check.
        string root = Path.GetFullPath(baseFolder);
        // The trailing separator keeps a sibling folder such as downloads2 from passing as inside
        // downloads.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
}
