/*
 * Admin page for managing links, shown only with an admin session. The add form appears only when
 * the query string asks for it. Saving goes through the business layer and then reloads the page.
 * Grid rows are tagged for a client-side change on click.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
public class admin_friends_manage : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink Link1;
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected TextBox TextBox3;
    protected TextBox TextBox4;
    protected Button Button1;
    protected Button Button7;
    protected HtmlGenericControl add;
    protected Label Label1;
    protected GridView GridView1;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so the rest of Page_Load does not
        // run for users who are not logged in.
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
        // Only on first load; postbacks keep the form's visibility from view state.
        if (IsPostBack==false)
        {
            Label1.Text = "";
            if (Request.QueryString["add"] == "addfriend") {
                add.Visible = true;
            } else {
                add.Visible = false;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the title is required; the other three fields may be empty.
        if (TextBox1.Text == "") {
            Label1.Text = "新建链接失败:可能你的标题没有填写!";
            return;
        }
        almetra_cms_friends newfriend = new almetra_cms_friends();
        newfriend.lianjie_name = TextBox1.Text;
        newfriend.lianjie_infor = TextBox2.Text;
        newfriend.lianjie_url = TextBox3.Text;
        newfriend.lianjie_pic = TextBox4.Text;
        friend_system_api friend_api = new friend_system_api();
        friend_api.friend_insert(newfriend);
        // Redirecting without "add" reloads the list with the form hidden.
        Response.Redirect("friends_manage.aspx");
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        add.Visible = false;
    }
    
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows are skipped.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("id", "ren");
            // Clicking a row switches its id from "ren" to "out" in the browser.
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
