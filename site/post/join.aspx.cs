/*
 * Saves the bar number from the query string as a favourite of the logged-in user, then returns
 * the browser to that bar's page on success and failure alike.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBarBll;
using Privirix.SystemBarModel;

public partial class Post_join : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The username, bh and money cookies must all exist; a missing userpw reaches the login
        // check as null.
        if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null || Request.Cookies["money"] == null
            || !new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
        {
            // With bh=12 the target is vb12p0.aspx.
            Response.Redirect("vb" + Request.QueryString["bh"] + "p0.aspx");
        }
        else
        {
            try
            {
                almetra_bar_mybar model = new almetra_bar_mybar();
                bar_system_api bll = new bar_system_api();
                // A missing or non-numeric bh throws here and falls to the catch.
                model.barname = Convert.ToInt32(Request.QueryString["bh"]);
                model.username = Server.HtmlDecode(Request.Cookies["username"].Value);
                bll.insert_bar_favourate(model);
                Response.Redirect("vb" + Request.QueryString["bh"] + "p0.aspx");
            }
            catch (Exception)
            {
                // Failures end on the same page, showing no error.
                Response.Redirect("vb" + Request.QueryString["bh"] + "p0.aspx");
            }
        }
    }
}
