/*
 * Admin page for adding, editing and deleting votes, driven by the query string: type=new or
 * type=modi shows the add panel, type=del deletes the vote named by bh, and r=r or r=l shows a
 * success message. Access needs the almetra_admin session value and a false result from
 * check_page. Button1 inserts and Button2 updates, each redirecting back with r set so the message
 * survives the reload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;
public partial class admin_vote_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            add.Visible = false;
            if (Session["almetra_admin"] == null)
            { Response.Redirect("get_your_passport.aspx"); }
            quanxian_system_api quan = new quanxian_system_api();
            // A true result means this session may not use the page, so the user goes to the
            // information page with this page as the return address.
            if (quan.check_page("vote_manage.aspx", Session["pageset"].ToString()))
            {
                Response.Redirect("information.aspx?in=wrong&returnurl=vote_manage.aspx");
            }
            if (Request.QueryString["r"] == "r") { Label1.Text = "投票发布成功!"; }
            if (Request.QueryString["r"] == "l") { Label1.Text = "投票修改成功!"; }
            if (Request.QueryString["type"] == "modi")
            {
                add.Visible = true;
                vote_system_api api = new vote_system_api();
                api.vote_get(Request.QueryString["bh"]);
                TextBox2.Text = api.thistextbox2;
                Label3.Text = api.thistextbox3;
                TextBox1.Text = api.thistextbox1;
                // The vote count is kept in Label4 so Button2_Click can read it back as an integer
                // for vote_update.
                Label4.Text = api.countvote.ToString();
                Label2.Text = HttpUtility.HtmlEncode(Request.QueryString["bh"].ToString());
                Button1.Visible = false;
                Button2.Visible = true;
            }
            if (Request.QueryString["type"] == "new")
            {
                add.Visible = true;
                Button1.Visible = true;
                Button2.Visible = false;
            }
            if (Request.QueryString["type"] == "del")
            {
                vote_system_api api = new vote_system_api();
                api.vote_del(Request.QueryString["bh"]);
                Label1.Text = "投票已经删除!";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text == "") { Label1.Text = "投票名称不能为空!"; return; }
        vote_system_api api = new vote_system_api();
        api.vote_insert(TextBox2.Text, TextBox1.Text, DropDownList1.Text);
        Label1.Text = "投票发布成功!";
        Response.Redirect("vote_manage.aspx?r=r");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text == "") { Label1.Text = "投票名称不能为空!"; return; }
        vote_system_api api = new vote_system_api();
        // Label2 holds the HTML-encoded vote number, so it is decoded before use; a false result
        // keeps the user here with a message instead of redirecting.
        if (api.vote_update(TextBox2.Text, Convert.ToInt32(Label4.Text), TextBox1.Text, DropDownList1.Text, Label3.Text, HttpUtility.HtmlDecode(Label2.Text)))
        {
            Response.Redirect("vote_manage.aspx?r=l");
        }
        else { Label1.Text = "修改投票不能删除投票或增加投票选项!"; }
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        add.Visible = false;
    }
    /// <summary>
    /// Each data row gets the id ren, and a click switches its id to out on the client.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
