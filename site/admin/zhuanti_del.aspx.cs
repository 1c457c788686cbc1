/*
 * Deletes the almetra_cms_zhuanti row matching the query's bh and filename, then removes that
 * row's page file under the site root and returns to self_manage.aspx. The file is deleted only
 * when the database delete removed a row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;

public partial class admin_zhuanti_del : System.Web.UI.Page
    
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request here, so callers without this session value never
        // reach the delete.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string bh = Request.QueryString["bh"];
        string filename = Request.QueryString["filename"];
        string sql = "delete from almetra_cms_zhuanti where bh=@bh and place=@place";
        int deleted = SQLHelper.ExecNonQuery(sql, new SqlParameter("@bh", bh ?? ""), new SqlParameter("@place", filename ?? ""));
        // 只删除这条记录自己的、网站根目录下的页面(.aspx/.htm/.html),不删配置或代码文件
        string siteRoot = System.IO.Path.GetFullPath(Server.MapPath("../")).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        // GetFullPath collapses segments such as "..", so a filename like ../x resolves outside
        // siteRoot and fails the StartsWith check below.
        string pagePath = System.IO.Path.GetFullPath(siteRoot + filename);
        string ext = System.IO.Path.GetExtension(pagePath).ToLower();
        if (deleted > 0 && pagePath.StartsWith(siteRoot, StringComparison.OrdinalIgnoreCase) && (ext == ".aspx" || ext == ".htm" || ext == ".html"))
        {
            System.IO.File.Delete(pagePath);
        }
        Response.Redirect("self_manage.aspx");
  }
}
