/*
 * On load, an admin session is required; then the username and bh query values go to
 * know_system_api.del_user_money with the fixed amount 30, and the browser returns to
 * know_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemKnow;

public partial class admin_know_del_money : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect(url) ends the response, so nothing below runs without a session.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string username = Request.QueryString["username"];
        string bh = Request.QueryString["bh"];
        // A missing or empty username skips the deletion entirely.
        if (username == "" || username == null)
        {
            Response.Redirect("know_manage.aspx");
            return;
        }
        else
        {
            know_system_api kAPI = new know_system_api();
            // bh is passed as-is, possibly null.
            kAPI.del_user_money(username, 30, bh);
            Response.Redirect("know_manage.aspx?type=late");
        }
    }
}
