/*
 * Manages the admin listing of almetra_ask_news rows held in SqlDataSource1. Page_Load first sends
 * visitors without an admin session to the login page, optionally narrows the query, and then
 * checks page permission through quanxian_system_api. The search buttons send the text from
 * TextBox6 to search_know.aspx in three modes, and Button1 switches the listing to the older
 * entries.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;

public class admin_know_manage : System.Web.UI.Page
{
    protected TextBox TextBox6;
    protected Button Button3;
    protected Button Button4;
    protected Button Button5;
    protected Button Button1;
    protected Label Label1;
    protected GridView GridView1;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Requests without the admin session key are redirected to the login page before any other
        // step runs.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        if (Request.QueryString["type"] == "late")
        {
            // The query keeps type 0 rows whose year difference plus month difference from now
            // exceeds 1. For example, a January row viewed in April of the same year gives 0 + 3 =
            // 3, so it is listed.
            SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_ask_news] WHERE type=0 and year(getdate())-year(time) + month(getdate())-month(time)>1 ORDER BY [bh] DESC";
        }


        quanxian_system_api sar = new quanxian_system_api();

        // When check_page returns true for this page and the session's pageset value, the user is
        // redirected to information.aspx with in=wrong and a return URL.
        if (sar.check_page("know_manage.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=know_manage.aspx");
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Empty search text shows a message in Label1 and stays on the page instead of
        // redirecting.
        if (TextBox6.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }

        // The text is URL-encoded so spaces and symbols survive in the query string. Button4 and
        // Button5 add type=high or type=bh.
        Response.Redirect("search_know.aspx?like=" + Server.UrlEncode(TextBox6.Text));
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        if (TextBox6.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }
        Response.Redirect("search_know.aspx?type=high&like=" + Server.UrlEncode(TextBox6.Text));
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        if (TextBox6.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }
        Response.Redirect("search_know.aspx?type=bh&like=" + Server.UrlEncode(TextBox6.Text));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Applies the same filter as the type=late query string, for this postback.
        SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_ask_news] WHERE type=0 and year(getdate())-year(time) + month(getdate())-month(time)>1 ORDER BY [bh] DESC";
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
    }
}
