/*
 * Guards the admin page: a request stays only if three cookies exist, are non-empty and pass
 * check_login; otherwise it is redirected to default.aspx. With action=logout, a validated request
 * gets all three cookies overwritten with empty, expiring copies and is sent back to default.aspx.
 */
using System;

public partial class cydavel_admin_admin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // 验证登录状态
        if (Request.Cookies["almetra_blog_admin"] == null
            || Request.Cookies["almetra_blog_pw"] == null
            || Request.Cookies["almetra_blog_bh"] == null)
        {
            // Redirect with one argument ends the response, so the value reads below never run
            // when a cookie is missing.
            Response.Redirect("default.aspx");
        }
        if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value)
            || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value)
            || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value)
            || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }

        // 退出登录
        if (Request.QueryString["action"] == "logout")
        {
            // Logout is reached only after the credential check above has passed.
            System.Web.HttpCookie cookie1 = new System.Web.HttpCookie("almetra_blog_admin");
            cookie1.Value = null;
            // An expiry a hundredth of a second ahead makes the browser drop the cookie almost at
            // once.
            cookie1.Expires = System.DateTime.Now.AddSeconds(0.01);
            Response.AppendCookie(cookie1);

            System.Web.HttpCookie cookie2 = new System.Web.HttpCookie("almetra_blog_pw");
            cookie2.Value = null;
            cookie2.Expires = System.DateTime.Now.AddSeconds(0.01);
            Response.AppendCookie(cookie2);

            System.Web.HttpCookie cookie3 = new System.Web.HttpCookie("almetra_blog_bh");
            cookie3.Value = null;
            cookie3.Expires = System.DateTime.Now.AddSeconds(0.01);
            Response.AppendCookie(cookie3);

            // All three expiring cookies are appended before this redirect so they go out in the
            // same response.
            Response.Redirect("default.aspx");
        }
    }
}
