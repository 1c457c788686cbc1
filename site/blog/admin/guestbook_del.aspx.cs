/*
 * Deletes one guestbook entry for a logged-in blog admin: the page load checks the three admin
 * cookies with check_login, passes the bh query value to blog_guestbook_del, then redirects to the
 * guestbook management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;

public partial class cydavel_admin_guestbook_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登陆
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            // Redirect ends the response here, so the cookie reads below never run with a missing
            // cookie.
            Response.Redirect("default.aspx");
        }
        if (String.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || String.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) || String.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value) || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }
        string bh = Request.QueryString["bh"];; //删除的编号
        almetra_blog_news modelnews = new almetra_blog_news();
        // A non-numeric bh makes Convert.ToInt32 throw before any delete; a missing bh converts to
        // 0.
        modelnews.bh = Convert.ToInt32(bh);
        blog_system_api ap = new blog_system_api();

        // The delete call receives the raw query string, not the parsed number.
        ap.blog_guestbook_del(bh);
        Response.Redirect("guestbook_manage.aspx");

    }
}
