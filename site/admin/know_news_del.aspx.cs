/*
 * Deletes a question record by its number from the news and reply tables, removes its generated
 * .aspx page under the question folder, and returns to the management list; requests without an
 * admin session are sent to the login page before anything is deleted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using Privirix.SystemBase;
public partial class admin_know_news_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");

        }
        String almetra_bh = Request.QueryString["bh"];//编号
        string almetra_bc = Request.QueryString["bc"];//大类
        string almetra_sc = Request.QueryString["sc"];//小类
        string del_new = "delete from almetra_ask_news where bh=@bh";
        // A missing bh becomes an empty string, so the parameter always carries a value.
        SQLHelper.ExecNonQuery(del_new, new SqlParameter[] { new SqlParameter("@bh", almetra_bh ?? string.Empty) });
        string del = "delete from almetra_ask_reply where id=@id";
        SQLHelper.ExecNonQuery(del, new SqlParameter[] { new SqlParameter("@id", almetra_bh ?? string.Empty) });
        // The single trailing separator keeps the prefix check below from matching a sibling
        // folder such as "question2".
        string questionRoot = Path.GetFullPath(Server.MapPath(@"../question/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string pagePath = Path.GetFullPath(questionRoot + almetra_bc + "/" + almetra_sc + "/" + almetra_bh + ".aspx");
        // GetFullPath has already resolved any ".." in bc, sc or bh, so a page outside the
        // question folder is skipped.
        if (pagePath.StartsWith(questionRoot, StringComparison.OrdinalIgnoreCase))
        {
            System.IO.File.Delete(pagePath);
        }
        Response.Redirect("know_manage.aspx");
    }
}
