/*
 * Deletes one small-class record, chosen by the numeric "bh" query value, for a logged-in admin
 * session, then redirects to the status page with a link back to the class manager.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;


public partial class Admin_bar_sclass_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect ends the request here, so callers without the session never reach the
            // delete.
            Response.Redirect("get_your_passport.aspx");
        }
        if (String.IsNullOrEmpty(Request.QueryString["bh"]))
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("非法溢出操作") + "&returl=bar_class_manage.aspx"); return;
        }

        almetra_bar_smallclass model = new almetra_bar_smallclass();
        bar_system_api api = new bar_system_api();
        // A non-numeric bh throws FormatException before any delete runs.
        model.bh = Convert.ToInt32(Request.QueryString["bh"]);
        api.del_bar_smallclass(model);
        Response.Redirect("system_check.aspx?infor=ok&ee=" + Server.HtmlEncode("操作成功") + "&returl=bar_class_manage.aspx");
    }
}
