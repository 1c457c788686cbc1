/*
 * Lets a signed-in administrator create a blog: Page_Load turns away visitors without an admin
 * session and prefills the form, and Button1_Click checks the fields before passing them to
 * System_blog.new_blog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlog;

public class Admin_blog_add : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox TextBox1;
    protected Label Label1;
    protected TextBox TextBox2;
    protected DropDownList DropDownList1;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected TextBox TextBox6;
    protected Button Button1;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response, so nothing after it runs for such visitors.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        if (!IsPostBack)
        {
            // Set only on the first request, so posted-back edits are not overwritten.
            TextBox6.Text = DateTime.Now.ToString();
            if (Request.QueryString["action"] == "useradd")
            {
                // With action=useradd, the name from the query string is fixed and cannot be
                // edited.
                TextBox2.Text = Request.QueryString["name"];
                TextBox2.ReadOnly = true;
            }

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Privirix.SystemBlog.System_blog SB = new Privirix.SystemBlog.System_blog();
        // Stops with a message when get_blog_information returns true for this name and "type".
        if (SB.get_blog_information(TextBox2.Text, "type"))
        {
            Label1.Text = "该博客已存在!";
            return;
        }

        if (TextBox1.Text.Contains("<")||TextBox1.Text.Contains(">")||TextBox1.Text.Contains("'"))
        {
            Label1.Text = "申请错误,出现特殊字符";
            return;
        }

        // Any empty text box stops the save; DropDownList1 is not checked.
        if (TextBox1.Text == "" || TextBox2.Text == "" || TextBox4.Text == "" || TextBox5.Text == "" || TextBox6.Text == "")
        {
            Label1.Text = "所填内容不能为空!";
            return;
        }
        Privirix.SystemBlog.System_blog SBBlog = new Privirix.SystemBlog.System_blog();
        SBBlog.new_blog(TextBox1.Text, TextBox2.Text, DropDownList1.Text, TextBox4.Text, TextBox5.Text, TextBox6.Text);
        // The message and return page reach system_check.aspx as query parameters.
        Response.Redirect("system_check.aspx?infor=ok&ee=博客添加成功&returl=blog_manage.aspx");
    }
}
