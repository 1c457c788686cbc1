/*
 * Manages the signed-in owner's blog classes: listing them, adding one, uploading a class picture,
 * and a confirmation panel before deleting. Page_Load verifies the three sign-in cookies with
 * check_login, then reads the query string to narrow the grid to the owner's posts, show notices
 * and fill the delete panel. Button1_Click adds a class, Buttonx_Click stores a picture under
 * /style/blogpic/, and Button5_Click1 forwards the panel's label values to class_del.aspx.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;
using Privirix.SystemBlog;

public partial class cydavel_admin_news_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            Response.Redirect("default.aspx");
        }
        if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value)
            || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }

        // The help panel starts hidden on every request and is shown only by show=1 for a class
        // that is not a system class.
        help.Visible = false;
        if (Request.QueryString["bigclassname"] == "all")
        {
            // The author goes in as a parameter, and Clear drops any parameters declared in
            // markup.
            SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_blog_news] WHERE [author] = @author ORDER BY bh DESC ";
            SqlDataSource1.SelectParameters.Clear();
            SqlDataSource1.SelectParameters.Add("author", Request.Cookies["almetra_blog_admin"].Value);
        }
        if (Request.QueryString["type"] == "wrong")
        {
            Label1.Text = "你无法修改或删除系统分类";
        }
        if (Request.QueryString["if"] != "" && Request.QueryString["if"] != null)
        {
            Label1.Text = Server.HtmlEncode(Request.QueryString["if"]);
        }
        if (Request.QueryString["show"] == "1")
        {
            help.Visible = true;
            // These labels keep the encoded values for Button5_Click1 to send on.
            Label2.Text = Server.HtmlEncode(Request.QueryString["bh"]);
            Label3.Text = Server.HtmlEncode(Request.QueryString["filename"]);
            Label4.Text = Server.HtmlEncode(Request.QueryString["type"]);
            // Compared after encoding; the word system has no characters that encoding changes.
            if (Label4.Text == "system")
            {
                help.Visible = false;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)//添加栏目
    {
        System_user u = new System_user();
        // A true result from user for either box stops the insert before any database call.
        if (u.user(TextBox1.Text) || u.user(TextBox2.Text))
        {
            Label1.Text = "添加分类出错,可能你的分类标题未填写";
            return;
        }
        try
        {
            blog_system_api blog = new blog_system_api();
            // Both arguments are the English name from TextBox2.
            bool flag = blog.jungel_blog_class_exit(TextBox2.Text, TextBox2.Text);
            if (flag)
            {
                Label1.Text = "已存在该分类,或英文名称中输入了中文";
            }
            else
            {
                // The class is stored under the owner name from the admin cookie, and the redirect
                // reloads the list.
                blog.blog_class_insert(TextBox2.Text, TextBox1.Text, Request.Cookies["almetra_blog_admin"].Value);
                Response.Redirect("news_manage.aspx");
            }
        }
        catch (Exception ex)
        {
            Label1.Text = "添加分类出错,可能你的分类标题出现了特殊字符" + ex.ToString();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        help.Visible = false;
    }

    protected void Button5_Click1(object sender, EventArgs e)
    {
        // filename and type are sent wrapped in single quotes.
        Response.Redirect("class_del.aspx?bh=" + Label2.Text + "&filename='" + Label3.Text + "'&type='" + Label4.Text + "'");
    }

    protected void Buttonx_Click(object sender, EventArgs e)//上传图片
    {
        if (myfile.Value != "" && TextBox2.Text != "")
        {
            string localpath = myfile.PostedFile.FileName;
            int j = localpath.LastIndexOf(".");
            // The extension starts at the last dot, so cat.photo.jpg gives .jpg and a name with no
            // dot gives an empty string; the comparison is exact, so .JPG is refused.
            string file_type = j >= 0 ? localpath.Substring(j) : "";
            if (file_type != ".jpg")
            {
                Label1.Text = "上传文件出错,并不是jpg文件";
                return;
            }
            string newfilename = "b_" + TextBox2.Text + ".jpg";
            // The folder ends in exactly one separator so the prefix check below cannot match a
            // sibling folder.
            string picFolder = Path.GetFullPath(Server.MapPath(@"/style/blogpic/"));
            if (!picFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                picFolder += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves any .. in the class name before the check, keeping the save
            // inside the picture folder.
            string savePath = Path.GetFullPath(Path.Combine(picFolder, newfilename));
            if (!savePath.StartsWith(picFolder, StringComparison.OrdinalIgnoreCase))
            {
                Label1.Text = "上传文件出错,分类名称无效";
                return;
            }
            myfile.PostedFile.SaveAs(savePath);
            Label1.Text = "文件上传成功";
            // The site-relative path of the saved picture is put in TextBox8.
            TextBox8.Text = @"/style/blogpic/" + newfilename;
        }
        else
        {
            Label1.Text = "上传图片文件与博客分类不能为空";
        }
    }

    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
