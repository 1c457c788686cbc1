using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Users_mini : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null || Request.Cookies["money"] == null)
        {
            Response.Redirect("default.aspx");
        }
        if (Request.QueryString["ac"] == "del" && !string.IsNullOrEmpty(Request.QueryString["bh"]))
        {
            Privirix.SystemBlogModel.almetra_blog_mini almetra_blog_mini = new Privirix.SystemBlogModel.almetra_blog_mini();
            Privirix.SystemBlogBll.blog_system_api blog_system_api = new Privirix.SystemBlogBll.blog_system_api();
            almetra_blog_mini.bh = Convert.ToInt32(Request.QueryString["bh"]);
            blog_system_api.mini_delete(almetra_blog_mini);
            Response.Redirect("mini.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text.Length>200)
        {
            Label1.Text = "迷你博客不能超过200个字符";
            return;
        }
        if (string.IsNullOrEmpty(TextBox1.Text))
        {
            Label1.Text = "迷你博客不能为空";
            return;
        }
        Privirix.SystemBlogModel.almetra_blog_mini almetra_blog_mini = new Privirix.SystemBlogModel.almetra_blog_mini();
        Privirix.SystemBlogBll.blog_system_api blog_system_api = new Privirix.SystemBlogBll.blog_system_api();
        almetra_blog_mini.username = Server.HtmlDecode(Request.Cookies["username"].Value.ToString());
        almetra_blog_mini.time = DateTime.Now;
        almetra_blog_mini.content = System.Text.RegularExpressions.Regex.Replace(TextBox1.Text, @"<(?!img)[\s\S]*?>", "");
        blog_system_api.mini_insert(almetra_blog_mini);
        Response.Redirect("mini.aspx");
    }
}
