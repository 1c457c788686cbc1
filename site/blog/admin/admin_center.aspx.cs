/*
 * Shows the blog admin name from cookies in Label1, or a fixed default label, and tags each data
 * row of GridView1 so the browser changes its id when clicked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class cydavel_admin_admin_center : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["almetra_blog_admin"] != null && Request.Cookies["almetra_blog_pw"] != null && Request.Cookies["almetra_blog_bh"] != null)
        {
            // The default shows only when all three cookies are empty; if any one has a value, the
            // admin cookie is shown, even if it is itself empty.
            if (String.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) && String.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) && String.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value))
            {
                Label1.Text = "博客用户";
               
            }
            else
            {
                // The value is URL-decoded and then HTML-encoded, so it appears as plain text
                // rather than markup.
                Label1.Text = Server.HtmlEncode(Server.UrlDecode(Request.Cookies["almetra_blog_admin"].Value));
               
            }
        }
        else
        {
            Label1.Text = "博客用户";

        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped, so only data rows get these attributes.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
