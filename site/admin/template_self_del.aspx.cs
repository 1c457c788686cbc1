/*
 * Wraps the bh query-string number in an almetra_cms_template and passes it to
 * functions.template_del, but only when the admin session key is set, then redirects to
 * template_self.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public class Admin_template_self_del : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)//未经登录
        {
            // Redirect with its default endResponse ends the request here, so nothing is deleted
            // without a session.
            Response.Redirect("get_your_passport.aspx");
        }
        almetra_cms_template model = new almetra_cms_template();
        // A missing bh converts to 0; a non-numeric bh throws FormatException before template_del
        // runs.
        model.bh = Convert.ToInt32(Request.QueryString["bh"]);
        functions fu = new functions();
        fu.template_del(model);
        Response.Redirect("template_self.aspx");
    }
}
