/*
 * Admin page that deletes a news class. It removes the class folder under
 * ../articls/<bigclassname>/<smallclassname> when both names pass the folder-name check, then
 * calls news_system_api.news_second_class_del with bh and smallclassname, and returns to
 * class_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCms;

public partial class admin_news_second_classdel : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Response.Redirect ends the request here, so nothing below runs without that session
            // value.
            Response.Redirect("get_your_passport.aspx");
        }

        string bigclassname = Request.QueryString["bigclassname"];
        string smallclassname = Request.QueryString["smallclassname"];
        string bh = Request.QueryString["bh"];
        try
        {
            if (IsSafeFolderName(bigclassname) && IsSafeFolderName(smallclassname)
                && System.IO.Directory.Exists(Server.MapPath("../articls/" + bigclassname + "/" + smallclassname)))
            {
                // The recursive flag removes every file and subfolder as well.
                System.IO.Directory.Delete(Server.MapPath("../articls/" + bigclassname + "/" + smallclassname), true);
            }
            news_system_api api = new news_system_api();
            // This call still runs when the folder step was skipped, whether a name failed the
            // check or the folder was absent.
            api.news_second_class_del(bh, smallclassname);
            Response.Redirect("class_manage.aspx");
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Rejects null, empty, any ".." and either slash, so each name stays a single path segment.
    /// For example, "a/b" fails while "sports" passes.
    /// </summary>
    private static bool IsSafeFolderName(string name)
    {
        return !string.IsNullOrEmpty(name)
            && name.IndexOf("..", StringComparison.Ordinal) < 0
            && name.IndexOf('/') < 0
            && name.IndexOf('\\') < 0;
    }
}
