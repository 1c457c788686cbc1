/*
 * Admin page that deletes one caiji record named by the bh query value, then returns to the caiji
 * management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;

public partial class admin_caiji_del :System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Redirect ends the response here, so the deletion below never runs without an admin
        // session.
        if (Session["almetra_admin"] == null)
        {
            //session过期，返回登陆页面
            Response.Redirect("../get_your_passport.aspx");
        }

        string strBh = Request.QueryString["bh"];

        caiji_system_api xt = new caiji_system_api();
        xt.caiji_del(strBh);

        Response.Redirect("../caiji_manage.aspx");

    }

}
