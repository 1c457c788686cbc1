/*
 * Deletes a blog category named by the query string when an admin session exists, then returns to
 * the blog management page whether or not the deletion worked.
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

public partial class admin_blog_class_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no admin session value, the visitor is sent to the passport page instead.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        string filename = Request.QueryString["filename"];
        string bh = Request.QueryString["bh"];
        try
        {
            almetra_blog_bigclassname model = new almetra_blog_bigclassname();
            // A missing bh becomes 0, while a non-numeric value such as "abc" throws and reaches
            // the catch.
            model.bh = Convert.ToInt32(bh);
            model.bigclassname = filename;
            blog_system_api api = new blog_system_api();
            api.blog_class_del(model);
            Response.Redirect("blog_manage.aspx");
            
        }
        catch
        {
            // Any failure ends on the management page with no error shown.
            Response.Redirect("blog_manage.aspx");
        }
        
    }
}
