/*
 * Lets an admin edit an existing blog post. On the first request, once an admin session value is
 * present, it loads the post whose number comes from the "bh" query value, turns stored "&qapos;"
 * tokens back into apostrophes and fills the editor and form controls. On submit it checks the
 * title, rebuilds the record from the controls, encodes apostrophes, removes iframe and script tag
 * fragments, saves through update_blog and redirects. Format and opFormat undo each other, so
 * apostrophes pass between storage and the editor unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;
using System.Data.SqlClient;
public partial class admin_articles_modi : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }
        // The form is filled only on the first request, because filling it again on postback would
        // overwrite the user's edits before Button1_Click reads them.
        if (!IsPostBack)
        {


            almetra_blog_news blog = new almetra_blog_news();
            // A missing "bh" converts to 0, and a non-numeric one throws FormatException.
            blog.bh = Convert.ToInt32(Request.QueryString["bh"]);
            blog_system_api api = new blog_system_api();
            api.get_blog(blog);
            string content = blog.content;
            content = opFormat(content);
            FCKeditor1.Value = content;

            this.TextBox1.Text = blog.title;
            this.TextBox2.Text = blog.time.ToString();
            this.TextBox3.Text = blog.author;
            this.TextBox4.Text = blog.bh.ToString();
            // A non-empty "join" value makes the save go back to the post's public page instead of
            // the manage list.
            this.TextBox5.Text = Request.QueryString["join"];
            this.TextBox6.Text = blog.tag;
           
            this.DropDownList1.Text = blog.bigclassname.ToString();
            this.DropDownList2.Text = blog.type.ToString();
            this.DropDownList3.Text = blog.ordertype.ToString();
            this.DropDownList5.Text = blog.weather.ToString();
            this.DropDownList4.Text = blog.level.ToString();
            // The author box is read-only, so the author saved back is the one that was loaded.
            TextBox3.ReadOnly=true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
            return;
        }
        if (TextBox1.Text.Length > 50)
        {

            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
            return;
        }
        try
        {
            string content = FCKeditor1.Value;
            content = Format(content);
            
           
            almetra_blog_news blog = new almetra_blog_news();
            blog.title = delhtml(Format(this.TextBox1.Text));
            blog.time = Convert.ToDateTime(this.TextBox2.Text);
            blog.author = this.TextBox3.Text;
            blog.bigclassname = Convert.ToInt32(this.DropDownList1.Text);
            blog.type = Convert.ToInt32(this.DropDownList2.Text);
            blog.ordertype = Convert.ToInt32(this.DropDownList3.Text);
           
            blog.weather = Convert.ToInt32(this.DropDownList5.Text);
            blog.level = Convert.ToInt32(this.DropDownList4.Text);
            blog.content = delhtml(content);
            blog.tag = this.TextBox6.Text;
            // The post number is taken from TextBox4, which ties the update to the record loaded
            // on the first request.
            blog.bh = Convert.ToInt32(this.TextBox4.Text);
            blog_system_api api = new blog_system_api();
            api.update_blog(blog);
            
            // For example, with post number 12 the redirect goes to "../12.aspx".
            if (TextBox5.Text != "")
            {
                Response.Redirect("../" + TextBox4.Text + ".aspx");
            }
            else
            {
                Response.Redirect("blog_manage.aspx?if=博文修改成功!");
            }

        }
        catch (Exception ex)
        {
            Response.Write("Some thing Error happend->NEWS SYSTEM INSERT ERROR:you can enter <a href='http://www.cms-vendor.example'>cms-vendor.example</a> to find more information." + ex.ToString());
        }
    }

    /// <summary>
    /// Turns the "&amp;qapos;" token back into an apostrophe, for example "it&amp;qapos;s" becomes
    /// "it's"; input must not be null.
    /// </summary>
    public string opFormat(object input)
    {
        string tem = input.ToString();
        tem = tem.Replace("&qapos;", "'");
        return tem;
    }
    public  string Format(object input)
    {
        string tem = input.ToString();
        tem = tem.Replace("'", "&qapos;");
        
        return tem;
    }
    
    /// <summary>
    /// Only the listed text is removed, so for example "&lt;script src=x&gt;" becomes " src=x&gt;".
    /// </summary>
    public string delhtml(string tem)
    {
        tem = tem.Replace("<iframe", "");
        tem = tem.Replace("</iframe>", "");
        tem = tem.Replace("<script", "");
        tem = tem.Replace("</script>", "");
        return tem;
    }

   
}
