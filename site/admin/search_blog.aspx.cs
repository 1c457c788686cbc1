/*
 * Admin page that searches blog news: after the session check, the "type" query-string value picks
 * which column the search text is matched against, and each row's id changes when it is clicked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class admin_search_blog : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Anyone without an "almetra_admin" session value is sent to the sign-in page, and nothing
        // below runs for them.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        else
        {
            // Any other "type" value leaves the select command unchanged; wrapping @title in '%'
            // makes it a substring match, so "news" matches "latest news".
            if (Request.QueryString["type"] == "high")
            {
                SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_blog_news] WHERE ([content] LIKE '%' + @title + '%') order by bh desc";
            }
            if (Request.QueryString["type"] == "bh")
            {
                SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_blog_news] WHERE ([bh] LIKE '%' + @title + '%') order by bh desc";
            }
        }

    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row starts with the same id, which a browser click swaps to "out".
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
