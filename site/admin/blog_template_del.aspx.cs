/*
 * Deletes the blog template picked by the "bh" query value when an admin session exists, logs the
 * deletion under that admin's name and IP, then sends the browser back to the template list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public class admin_blog_template_del : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the response here by default, so nothing below runs without a session.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        //删除数据
        almetra_blog_template m = new almetra_blog_template();
        // A missing "bh" becomes 0, and a non-numeric one throws FormatException.
        m.bh = Convert.ToInt32(Request.QueryString["bh"]);

        blog_system_api api = new blog_system_api();
        api.blog_template_del(m);

        //记录日志
        almetra_cms_diary mdiary = new almetra_cms_diary();
        mdiary.name = Session["almetra_admin"].ToString();
        mdiary.actiontime = DateTime.Now;
        mdiary.action = Session["almetra_admin"].ToString() + "成功删除了博客模板信息";
        mdiary.ip = this.Page.Request.UserHostAddress;

        diary_system_api bdiary = new diary_system_api();
        bdiary.diary_insert(mdiary);

        Response.Redirect("blog_template_manage.aspx");
    }
}
