/*
 * Passes the post number from the query string to blog_system_api.del_blog, records the action
 * with the admin name, time and client IP through diary_system_api, then returns to
 * blog_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;

using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_admin_news_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect ends the request, so signed-out visitors reach neither the delete nor the
            // log.
            Response.Redirect("get_your_passport.aspx");
        }
        string bh = Request.QueryString["bh"];
        almetra_blog_news almetra = new almetra_blog_news();
        // A missing bh converts to 0, while non-numeric text throws FormatException.
        almetra.bh = Convert.ToInt32(bh);
        blog_system_api sapi = new blog_system_api();
        sapi.del_blog(almetra);

        // The entry is written only after del_blog returns without throwing.
        almetra_cms_diary diary = new almetra_cms_diary();       
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime = DateTime.Now;
        diary.action = Session["almetra_admin"].ToString() + "成功的删除了博客文章";
        diary.ip = this.Page.Request.UserHostAddress;
        diary_system_api diary_api = new diary_system_api();
        diary_api.diary_insert(diary);


        Response.Redirect("blog_manage.aspx");
    }
}
