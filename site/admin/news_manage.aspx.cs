/*
 * Admin page that turns away requests without a login session or without permission for this page,
 * and shows a help panel when news_system_api.usernews allows it. With type=count in the query
 * string it shows the bcn category's share of all news hits; its buttons send the search text to
 * search.aspx in one of three modes. Page_Load runs before any button handler on a postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_news_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the response, so a request without a session never reaches the permission
        // check.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        quanxian_system_api s = new quanxian_system_api();
        // check_page returning true means this page is refused for the session's page set.
        if (s.check_page("news_manage.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
        }
        news_system_api ss = new news_system_api();
        if (ss.usernews())
        {
            this.help.Visible = true;
        }
        else
        {
            this.help.Visible = false;
        }
        this.Div1.Visible = false;
        if (Request.QueryString["bcn"] != "" && Request.QueryString["type"] == "count")
        {
            this.Div1.Visible = true;
            almetra_cms_news nn = new almetra_cms_news();
            news_system_api sa = new news_system_api();
            sa.get_class_all_hits(nn);
            // all_hits is copied out before get_class_hits is called with the same object, because
            // nn.hits is read again afterwards.
            int all_hits = nn.hits;
            nn.bigclassname = Convert.ToInt32(Request.QueryString["bcn"]);
            sa.get_class_hits(nn);
            int class_hits = nn.hits;
            this.Label2.Text = all_hits.ToString();
            this.Label3.Text = class_hits.ToString();
            // This is float division: 25 category hits out of 100 gives 0.25, and zero total hits
            // gives Infinity or NaN rather than an exception.
            float share = Convert.ToSingle(class_hits) / Convert.ToSingle(all_hits);
            this.Label4.Text = share.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }
        // This search sends no type parameter, while Button2 sends high and Button3 sends bh.
        Response.Redirect("search.aspx?like=" + this.TextBox1.Text);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }
        Response.Redirect("search.aspx?type=high&like=" + this.TextBox1.Text);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "搜索框文本不能为空";
            return;
        }
        Response.Redirect("search.aspx?type=bh&like=" + this.TextBox1.Text);
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        this.help.Visible = false;
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        this.Div1.Visible = false;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //数据行
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Header and footer rows are skipped, and clicking a data row changes its id from ren
            // to out in the browser.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
