/*
 * Admin page that approves pending user news in bulk: loading without the "almetra_admin" session
 * value redirects away, the button calls user_news_passall and reloads this page, and data rows
 * get client-side click attributes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls.WebParts;

public class admin_check_user_news : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected GridView GridView2;
    protected Button Button1;
    protected SqlDataSource SqlDataSource2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the response here, so button handlers never run for visitors
        // without this session value.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Privirix.SystemCmsBLL.news_system_api user_news = new Privirix.SystemCmsBLL.news_system_api();
        user_news.user_news_passall();
        // The new request rebinds GridView2 from its data source.
        Response.Redirect("check_user_news.aspx");
    }
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //判断是否数据行
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only data rows get these; header and footer rows keep no id or onclick.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
