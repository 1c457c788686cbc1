/*
 * Lets a logged-in user list, post and delete their own mini blog entries. Page_Load checks the
 * login cookies, binds the decoded username to SqlDataSource1 for the list, and handles a delete
 * request given in the query string. Button1_Click checks the text, filters its markup, inserts
 * the entry and reloads the page.
 */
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
        // Any missing cookie or a failed check_login counts as not logged in; the userpw cookie
        // may be absent and is then passed as null.
        if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null || Request.Cookies["money"] == null
            || !new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
        {
            // Response.Redirect(string) ends the response here, so the code below never runs for a
            // user who is not logged in.
            Response.Redirect("default.aspx");
        }
        //列表按解码后的用户名读取(与发表时保存的一致)
        SqlDataSource1.SelectParameters.Clear();
        SqlDataSource1.SelectParameters.Add("username", HttpUtility.UrlDecode(Request.Cookies["username"].Value));
        // A delete is requested with the query string ac=del plus a bh number, for example
        // mini.aspx?ac=del&bh=5.
        if (Request.QueryString["ac"] == "del" && !string.IsNullOrEmpty(Request.QueryString["bh"]))
        {
            Privirix.SystemBlogModel.almetra_blog_mini almetra_blog_mini = new Privirix.SystemBlogModel.almetra_blog_mini();
            Privirix.SystemBlogBll.blog_system_api blog_system_api = new Privirix.SystemBlogBll.blog_system_api();
            // A non-numeric bh makes Convert.ToInt32 throw, and no delete happens.
            almetra_blog_mini.bh = Convert.ToInt32(Request.QueryString["bh"]);
            //只删除自己的迷你博客
            System.Data.DataSet owner = Privirix.SystemBase.SQLHelper.DataAdapter("select count(*) from almetra_blog_mini where bh=@bh and username=@username", Privirix.SystemBase.SQLHelper.SDACmd.SelectCommand, "aa", new System.Data.SqlClient.SqlParameter("@bh", almetra_blog_mini.bh), new System.Data.SqlClient.SqlParameter("@username", HttpUtility.UrlDecode(Request.Cookies["username"].Value)));
            // The count is 0 when the entry is missing or belongs to another user, so nothing is
            // deleted. The redirect below still runs.
            if (Convert.ToInt32(owner.Tables["aa"].Rows[0][0]) > 0)
            {
                blog_system_api.mini_delete(almetra_blog_mini);
            }
            // Redirecting without the query string means a page refresh cannot repeat the delete.
            Response.Redirect("mini.aspx");
        }
    }
    /// <summary>
    /// Page_Load runs before this handler, so the login check and the username cookie are already
    /// in place.
    /// </summary>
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
        almetra_blog_mini.username = HttpUtility.UrlDecode(Request.Cookies["username"].Value);
        almetra_blog_mini.time = DateTime.Now;
        // Removes every tag that does not start with "img", and keeps its inner text.
        almetra_blog_mini.content = System.Text.RegularExpressions.Regex.Replace(TextBox1.Text, @"<(?!img)[\s\S]*?>", "");
        //保留的图片标签中去掉事件属性与 javascript: 地址
        almetra_blog_mini.content = System.Text.RegularExpressions.Regex.Replace(almetra_blog_mini.content, @"(?<=<(?:[^>""']|""[^""]*""|'[^']*')*[\s/""'])on(?=\w+\s*=)", "no", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // Matches any case and allows spaces before the colon, so "JavaScript :" becomes
        // "nojavascript:".
        almetra_blog_mini.content = System.Text.RegularExpressions.Regex.Replace(almetra_blog_mini.content, @"javascript\s*:", "nojavascript:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        blog_system_api.mini_insert(almetra_blog_mini);
        Response.Redirect("mini.aspx");
    }
}
