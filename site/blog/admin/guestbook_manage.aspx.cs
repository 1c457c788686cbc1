/*
 * Sends the visitor to default.aspx on each load unless three login cookies exist, are non-empty
 * and pass check_login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class admin_guestbook_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            // This Redirect overload ends the response, so the .Value reads below never run on a
            // missing cookie.
            Response.Redirect("default.aspx");
        }

        // An empty value short-circuits the condition before check_login is called.
        if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value)
            || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }
    }
}
