/*
 * Serves an admin page that publishes a new blog post and can add blog categories. Page_Load sends
 * the visitor to default.aspx unless three admin cookies are present, non-empty and accepted by
 * check_login, and then fills the time and author boxes. Button1_Click checks the title, escapes
 * single quotes with Format, strips script, iframe and handler markup with delhtml, saves the post
 * through blog_system_api, and then calls resign_money_update with 10 for the author. Button2 and
 * Button3 show and hide the help panel, and Button5_Click1 uses that panel to insert a category
 * and rebind the category list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Privirix.SystemCmsModel;
using Privirix.SystemCms;

public class cydavel_admin_articles_add : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected DropDownList DropDownList1;
    protected Button Button2;
    protected TextBox TextBox3;
    protected DropDownList DropDownList4;
    protected DropDownList DropDownList5;
    protected DropDownList DropDownList2;
    protected DropDownList DropDownList3;
    protected Label Label1;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected Button Button5;
    protected Button Button3;
    protected HtmlGenericControl help;
    protected Button Button1;
    protected TextBox TextBox6;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The || checks stop at the first missing cookie, so the .Value reads below never run on a
        // null cookie.
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {

            Response.Redirect("default.aspx");

        }
        else
        {
            // Once login passes, the time and operator boxes are refilled on every request,
            // postbacks included. Page_Load runs after posted values load, so Button1_Click reads
            // the server time and the cookie name rather than any typed text.
            if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value) || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
            {
                Response.Redirect("default.aspx");
            }
            else
            {
                //这个文件访问时间，是页面加载事件页面应该显示当前时间
                TextBox2.Text = DateTime.Now.ToString();
                //页面中心操作者显示为管理员
                TextBox3.Text = Request.Cookies["almetra_blog_admin"].Value;
            }
        }

        //页面加载，这个div区域应该是不显示的，因为没有操作时不应该显示分类面板

        if (!IsPostBack)
        {
            // The panel is hidden only on the first request. On postbacks it keeps whatever
            // visibility Button2 or Button3 last set.
            help.Visible = false;
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //发表新博文

        if (TextBox1.Text == "")
        {
            Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
            return;
        }

        // Length is measured on the raw text, before Format turns each quote into a longer token,
        // so a stored title can exceed 50 characters. A title of exactly 50 passes and 51 is
        // rejected.
        if (this.TextBox1.Text.Length > 50)
        {
            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
            return;
        }

        try
        {

            string con = FCKeditor1.Value;

            string cons = FCKeditor1.Value;

            con = this.Format(con);
            almetra_blog_news blognews = new almetra_blog_news();
           
            blognews.title = delhtml(Format(TextBox1.Text));
            blognews.time = Convert.ToDateTime(TextBox2.Text);
            // Each dropdown's selected value must parse as an integer. A value that does not parse
            // throws, and the catch below handles it.
            blognews.bigclassname = Convert.ToInt32(DropDownList1.Text);
            blognews.content = delhtml(con);
            blognews.hits = 0;
            blognews.type = Convert.ToInt32(DropDownList2.Text);
            blognews.ordertype = Convert.ToInt32(DropDownList3.Text);
            blognews.author = TextBox3.Text;
            blognews.tag = TextBox6.Text;
            blognews.weather = Convert.ToInt32(DropDownList5.Text);
            blognews.level = Convert.ToInt32(DropDownList4.Text);
            blog_system_api api = new blog_system_api();
            // The post is inserted before the points update, so if resign_money_update throws, the
            // post stays saved and the error text is written instead of redirecting.
            api.blog_insert(blognews);

            //开始用户操作

            Privirix.SystemCms.System_user cmsuser = new System_user();

almetra_cms_usertete usertete = new almetra_cms_usertete();
 
            usertete.name = TextBox3.Text;
            //积分上升
            usertete.money = 10;

          
       
            cmsuser.resign_money_update(usertete.name, usertete.money, "blog");
            //用户操作结束
            Response.Redirect("news_manage.aspx?if=添加博文成功,请返回博客或点击下面分类查看");

        }
        catch (Exception es)
        {
        Response.Write("Some thing Error happend->NEWS SYSTEM INSERT ERROR:you can enter <a href='http://www.cms-vendor.example'>cms-vendor.example</a> to find more information." + es.ToString());
        }
    }
    public string opFormat(object input)
    {
        string inputs = input.ToString();
        inputs = inputs.Replace("&qapos;", "'");
        return inputs;
    }
    /// <summary>
    /// Replaces every single quote with the "&amp;qapos;" token, which opFormat turns back. For
    /// example, "it's" becomes "it&amp;qapos;s".
    /// </summary>
    public string Format(object input)
    {
        string inputs = input.ToString();
        inputs = inputs.Replace("'", "&qapos;");
        return inputs;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        help.Visible = true;
    }
    protected void Button5_Click1(object sender, EventArgs e)
    {
        //增加新分类步骤
        Privirix.SystemCms.System_user jungle_haschar = new System_user();
        // A true result from user() for either box rejects the input before any database call.
        if (jungle_haschar.user(TextBox4.Text) == true || jungle_haschar.user(TextBox5.Text) == true)
        {
            //不允许填写的字符跳出提示
            Label1.Text = "添加分类出错,可能你的分类标题未填写或包含特殊字符";
            return;
        }
        try
        {

            blog_system_api api = new blog_system_api();

            // Both arguments are TextBox5's text, so only that box is checked for an existing
            // class.
            bool classExists = api.jungel_blog_class_exit(TextBox5.Text, TextBox5.Text);
            if (classExists)
            {
                Label1.Text = "已存在该分类,或英文名称中输入了中文";
            }
            else
            {
                //数据插入
                api.blog_class_insert(TextBox5.Text, TextBox4.Text, Request.Cookies["almetra_blog_admin"].Value);
                // Rebinding makes the category dropdown query its data source again, so the new
                // class appears in the list.
                DropDownList1.DataBind();
                //默认分类面板不显示
                help.Visible = false;
            }
        }
        catch (Exception es)
        {
            Label1.Text = "添加分类出错,可能你的分类标题出现了特殊字符" + es.ToString();
        }

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        help.Visible = false;
    }

    /// <summary>
    /// Removes iframe and script openings and closings and "javascript:" in any letter case. It
    /// also renames handler attributes inside a tag, so `&lt;img src=x onerror=f&gt;` becomes
    /// `&lt;img src=x noerror=f&gt;`.
    /// </summary>
    public string delhtml(string tem)
    {
        string old;
        // Example of why the loop repeats: "<scr<scriptipt" loses its inner "<script" on the first
        // pass and becomes "<script", which the second pass removes. A third pass changes nothing
        // and ends the loop.
        do
        {
            old = tem;
            tem = Regex.Replace(tem, "<iframe", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "</iframe>", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "<script", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "</script>", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, "javascript:", "", RegexOptions.IgnoreCase);
            tem = Regex.Replace(tem, @"(<[^>]*[\s/""';])on(\w+\s*=)", "$1no$2", RegexOptions.IgnoreCase);//引号已写成&qapos;,故也认分号
        } while (tem != old);//去掉后拼出的新片段也要去掉
        return tem;
    }
}
