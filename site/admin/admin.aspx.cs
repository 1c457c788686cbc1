/*
 * Sends visitors without an admin session value to the passport page, and clears that value on an
 * action=logout query before sending them there too.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class admin_admin : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");

        }
        // The one-argument Response.Redirect above ends the request, so this check is only reached
        // when the session value exists.
        if (Request.QueryString["action"] == "logout")
        {

            Session["almetra_admin"] = null;
            Response.Redirect("get_your_passport.aspx");
        }

    }
}
