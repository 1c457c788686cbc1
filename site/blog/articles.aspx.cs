/*
 * Renders a blog article page. It reads the visitor's name, display name and URL from URL-decoded
 * cookies, and any saved comment text from session. It passes these, with the "bh" query value and
 * the server name, to System_blog_PageUI and writes the resulting template. If anything throws, it
 * retries once with default visitor values. If that also fails, it writes a fixed notice with a
 * link to the home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlog;

public partial class cydavel_articles : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            System_blog_PageUI blog_article_pagebuild = new System_blog_PageUI();
            // Each default stays in place unless its cookie or session entry exists.
            string UserName = "匿名";
            string UserUrl = "";
            string content = "";
            string dlr_Usernamehz = "";
            if (Request.Cookies["username"] != null)
            {
                UserName = System.Web.HttpContext.Current.Server.UrlDecode(Request.Cookies["username"].Value);
            }
            if (Request.Cookies["usernamehz"] != null)
            {
                dlr_Usernamehz = System.Web.HttpContext.Current.Server.UrlDecode(Request.Cookies["usernamehz"].Value);
            }
            if (Request.Cookies["userurl"] != null)
            {
                UserUrl = System.Web.HttpContext.Current.Server.UrlDecode(Request.Cookies["userurl"].Value);
            }
            if (Session["content"] != null)
            {
                content = Session["content"].ToString();
            }
            // Blog_Articls_Build fills articls_template, which is read only after the build
            // returns.
            blog_article_pagebuild.Blog_Articls_Build(Request.QueryString["bh"], UserName, UserUrl, content, dlr_Usernamehz, Request.ServerVariables["SERVER_NAME"]);
            Response.Write(blog_article_pagebuild.articls_template);
        }
        catch
        {
            // The retry ignores all cookie and session input, so a failure caused by those values
            // can still show the article.
            try
            {
                string UserName = "匿名";
                string UserUrl = "";
                string content = "";
                string dlr_Usernamehz = "";
                System_blog_PageUI blog_article_pagebuild = new System_blog_PageUI();
                blog_article_pagebuild.Blog_Articls_Build(Request.QueryString["bh"], UserName, UserUrl, content, dlr_Usernamehz, Request.ServerVariables["SERVER_NAME"]);
                Response.Write(blog_article_pagebuild.articls_template);
            }
            catch (Exception) 
            {
                // Reached only when the build fails even with default inputs.
                Response.Write("<div align=\"center\"><div style=\"margin:5px;width:500px;padding:5px 5px 5px 5px;font-size:12px;background:#f0f0f0;border:1px solid #ccc;\">该文章被删除或不存在,返回<a href=\"/default.aspx\">主页</a></div></div>");
            }
        }
    }
}
