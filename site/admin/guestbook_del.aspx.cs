/*
 * Deletes the guestbook entry whose number arrives in the query string, records the deletion in
 * the admin action log, then returns to the guestbook management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_guestbook_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(url) ends the response, so visitors without an admin session never
        // reach the delete.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        string bh = Request.QueryString["bh"];
        almetra_cms_gbook gbook=new almetra_cms_gbook();
        // A missing bh converts to 0, and a non-numeric value throws before anything is deleted.
        gbook.bh = Convert.ToInt32(bh);
        news_system_api news_api=new news_system_api();
        news_api.news_guestbook_del(gbook);

        // The log entry is written only after the delete call returns.
        almetra_cms_diary diary=new almetra_cms_diary();
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime = DateTime.Now;
        diary.action = Session["almetra_admin"].ToString() + "删除了新闻评论";
        diary.ip = Page.Request.UserHostAddress;
        diary_system_api diary_api=new diary_system_api();
        diary_api.diary_insert(diary);

        Response.Redirect("guestbook_manage.aspx");
    }
}
