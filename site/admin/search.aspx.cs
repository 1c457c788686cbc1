/*
 * Lists news rows for logged-in admins by pointing SqlDataSource1 at a LIKE search on the column
 * chosen by the "type" query value, and marks each grid data row for a client-side click change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class admin_search : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect(string) ends the response, so nothing below runs without an admin session.
            Response.Redirect("get_your_passport.aspx");
        }
        // Only "high" (content) and "bh" change the query; any other value keeps the markup's
        // SelectCommand.
        if (Request.QueryString["type"] == "high")
        {
            SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_cms_news] WHERE ([content] LIKE '%' + @title + '%') order by bh desc";
        }
        if (Request.QueryString["type"] == "bh")
        {
            SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_cms_news] WHERE ([bh] LIKE '%' + @title + '%') order by bh desc";
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow) // 判断当前行类型是否为数据行，如为表头等其他行则不执行
        {
            e.Row.Attributes.Add("id", "ren"); // e.Row.Attributes 可追加追性。
            // Clicking a row changes its id from "ren" to "out".
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
