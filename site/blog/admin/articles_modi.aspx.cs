/*
 * Lets a logged-in author edit one of their own blog posts. Page_Load checks three login cookies
 * with check_login, then on the first request loads the post named by the "bh" query value, turns
 * the apostrophe token back into quotes and fills the editor and fields. Button1_Click checks the
 * title and rebuilds the post from the form. It runs Format and then delhtml on the title and
 * content, and reloads the stored post to confirm ownership before saving. Format and opFormat
 * undo each other, so text survives the trip through the editor.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using FredCK.FCKeditorV2;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;

public class cydavel_admin_articles_modi : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected DropDownList DropDownList1;
    /// <summary>
    /// Holds the post number from load to save; Button1_Click parses it as the key for both the
    /// ownership check and the update.
    /// </summary>
    protected TextBox TextBox4;
    protected TextBox TextBox3;
    protected DropDownList DropDownList4;
    protected DropDownList DropDownList5;
    protected DropDownList DropDownList2;
    protected DropDownList DropDownList3;
    protected Label Label1;
    protected FCKeditor FCKeditor1;
    protected Button Button1;
    /// <summary>
    /// Holds the "join" query value; when it is non-empty, a successful save goes to "../{bh}.aspx"
    /// instead of the manage list.
    /// </summary>
    protected TextBox TextBox5;
    protected TextBox TextBox6;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;
    
    public cydavel_admin_articles_modi()
    {
       
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        int loginFailed = 0;
        // Response.Redirect(url) ends the request, so the cookie reads below run only when all
        // three cookies exist.
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            Response.Redirect("default.aspx");//如果判断Cookie不存在，则跳转登录页
        }
        // Because || stops at the first true test, an empty cookie value fails here without
        // calling check_login.
        if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value)
            || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            loginFailed = 1;
        }
        if (Convert.ToBoolean(loginFailed))
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            // Filled only on the first request, so a postback keeps the user's edits instead of
            // reloading the stored values.
            if (!IsPostBack)
            {
                almetra_blog_news my_blogs = new almetra_blog_news();
                // Convert.ToInt32 gives 0 for a missing value and throws for non-numeric text; no
                // try surrounds this call.
                my_blogs.bh = Convert.ToInt32(Request.QueryString["bh"]);
                blog_system_api api = new blog_system_api();
                api.get_blog(my_blogs);
                string content = my_blogs.content;
                // Reverses the apostrophe encoding applied on save, so the editor shows real
                // quotes.
                content = opFormat(content);
                FCKeditor1.Value = content;
                TextBox1.Text = my_blogs.title;
                TextBox2.Text = my_blogs.time.ToString();
                TextBox3.Text = my_blogs.author;
                TextBox4.Text = my_blogs.bh.ToString();
                TextBox5.Text = Request.QueryString["join"];
                TextBox6.Text = my_blogs.tag;
                DropDownList1.Text = my_blogs.bigclassname.ToString();
                DropDownList2.Text = my_blogs.type.ToString();
                DropDownList3.Text = my_blogs.ordertype.ToString();
                DropDownList5.Text = my_blogs.weather.ToString();
                DropDownList4.Text = my_blogs.level.ToString();
                TextBox3.ReadOnly = true;
                // The redirect ends the response, so another author's post is filled in but never
                // sent.
                if (my_blogs.author != Request.Cookies["almetra_blog_admin"].Value)
                {
                    Response.Redirect("default.aspx");
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Both checks only set a message and leave the form as entered; for example, a
        // 51-character title is refused.
        if (TextBox1.Text == "")
        {
            Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
        }
        else if (TextBox1.Text.Length > 50)
        {
            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
        }
        else
        {
            try
            {
                string content = FCKeditor1.Value;
                content = Format(content);
                almetra_blog_news my_blog = new almetra_blog_news();
                my_blog.title = this.delhtml(Format(TextBox1.Text));
                // A bad date or number throws, and the catch below writes a fixed error message.
                my_blog.time = Convert.ToDateTime(TextBox2.Text);
                my_blog.author = TextBox3.Text;
                my_blog.bigclassname = Convert.ToInt32(DropDownList1.Text);
                my_blog.type = Convert.ToInt32(DropDownList2.Text);
                my_blog.ordertype = Convert.ToInt32(DropDownList3.Text);
                my_blog.weather = Convert.ToInt32(DropDownList5.Text);
                my_blog.level = Convert.ToInt32(DropDownList4.Text);
                my_blog.content = this.delhtml(content);
                my_blog.tag = TextBox6.Text;
                my_blog.bh = Convert.ToInt32(TextBox4.Text);
                blog_system_api api = new blog_system_api();
                //只能修改自己的博文
                almetra_blog_news old_blog = new almetra_blog_news();
                old_blog.bh = my_blog.bh;
                api.get_blog(old_blog);
                if (old_blog.author != Request.Cookies["almetra_blog_admin"].Value)
                {
                    Response.Redirect("default.aspx");
                }
                api.update_blog(my_blog);
                if (TextBox5.Text != "")
                {
                    Response.Redirect("../" + TextBox4.Text + ".aspx");
                }
                Response.Redirect("news_manage.aspx?if=博文修改成功!");
            }
            catch (Exception)
            {
                Response.Write("Some thing Error happend->NEWS SYSTEM INSERT ERROR:you can enter <a href='http://www.cmsvendor.example'>cmsvendor.example</a> to find more information.");
            }
        }
    }

    /// <summary>
    /// Turns the "&amp;qapos;" token back into an apostrophe.
    /// </summary>
    public string opFormat(object input)
    {
        string strResult = input.ToString();
        strResult = strResult.Replace("&qapos;", "'");
        return strResult;
    }
    /// <summary>
    /// Replaces each apostrophe with the "&amp;qapos;" token before storage.
    /// </summary>
    public string Format(object input)
    {
        string strResult = input.ToString();
        strResult = strResult.Replace("'", "&qapos;");
        return strResult;
    }

    /// <summary>
    /// Repeats every removal until a pass changes nothing. For example, "&lt;scr&lt;scriptipt"
    /// loses its inner "&lt;script" and becomes "&lt;script", and the next pass removes that too.
    /// </summary>
    public string delhtml(string tem)
    {
        string old;
        do
        {
            old = tem;
            tem = Regex.Replace(tem, "<iframe", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "</iframe>", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "<script", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "</script>", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "javascript:", "", RegexOptions.IgnoreCase);
            // Renames event attributes inside a tag, so `<img src=x onerror=f()>` becomes `<img
            // src=x noerror=f()>`.
            tem = Regex.Replace(tem, @"(<[^>]*[\s/""';])on(\w+\s*=)", "$1no$2", RegexOptions.IgnoreCase);//引号已写成&qapos;,故也认分号
        } while (tem != old);//去掉后拼出的新片段也要去掉
        return tem;
    }
 
}
