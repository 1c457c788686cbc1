/*
 * Deletes the account named in the query string, logs the deletion in the diary with the admin's
 * name, time and IP, removes that user's upload folder, then returns to the management page. An
 * admin session is required.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;
using System.IO;

public partial class admin_resign_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {

            // Redirect without a flag ends the response, so nothing below runs without a session.
            Response.Redirect("get_your_passport.aspx");
        }
        string id = Request.QueryString["bh"];
        string name = Request.QueryString["username"];
        almetra_cms_usertete m = new almetra_cms_usertete();
        // A missing bh converts to 0, and non-numeric text throws.
        m.bh = Convert.ToInt32(id);
        m.name = name;
        System_user s = new System_user();

        s.resign_del(m);
        almetra_cms_diary b = new almetra_cms_diary();
        b.name = Session["almetra_admin"].ToString();
        b.actiontime = DateTime.Now;
        b.action = Session["almetra_admin"].ToString() + "对" + name + "执行了删除操作";
        b.ip = this.Page.Request.UserHostAddress;
        diary_system_api d = new diary_system_api();
        d.diary_insert(b);
        // Only a single valid folder name, not "." or "..", reaches the delete, which keeps it one
        // level under userfiles.
        if (!string.IsNullOrEmpty(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != ".."
            && Directory.Exists(Server.MapPath(@"../userfiles/" + name)))
        {
            // The delete is recursive, so the folder's files are removed too.
            Directory.Delete(Server.MapPath(@"../userfiles/" + name),true);
        }
        Response.Redirect("resign_manage.aspx");
    }
}
