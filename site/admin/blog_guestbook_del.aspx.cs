/*
 * Deletes the blog guestbook entry named by the bh query value, logs the admin, time and IP to the
 * diary, then returns to the guestbook management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;

public partial class admin_blog_guestbook_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the response by default, so requests without an admin session stop here
        // before anything is deleted.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
       

        String bh = Request.QueryString["bh"];
        almetra_blog_gbook gbook = new almetra_blog_gbook();
        // A missing bh converts to 0, and a non-numeric bh throws FormatException.
        gbook.bh = Convert.ToInt32(bh);
        blog_system_api api = new blog_system_api();
        api.blog_guestbook_del(gbook);



        almetra_cms_diary diary = new almetra_cms_diary();
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime = System.DateTime.Now;
        // The logged action is the admin name followed by a fixed message about the deleted
        // comment.
        diary.action = Session["almetra_admin"].ToString() + "成功删除了博客评论";
        diary.ip = this.Page.Request.UserHostAddress;

        diary_system_api bll = new diary_system_api();
        bll.diary_insert(diary);




        Response.Redirect("blog_guestbook_manage.aspx");
    }
}
