/*
 * Lets a signed-in blog owner rename one of their blog classes. Page_Load checks the three sign-in
 * cookies, sends system classes back with type=wrong, and on first load fills the current name and
 * class number from blog_class_get. Button1_Click then saves the new name against that number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBlog;

public partial class cydavel_admin_news_class_modi : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        //身份判定
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {

            // The null check must come first, because the next test reads each cookie's Value.
            Response.Redirect("default.aspx");
        }

        if ((string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value)) || (string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value)) || (string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value)) || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {

            Response.Redirect("default.aspx");
        }

        


        if (Request.QueryString["type"] == "system")
        {
            // news_manage.aspx turns type=wrong into a notice that system classes cannot be
            // changed.
            Response.Redirect("news_manage.aspx?type=wrong");
        }


        Label1.Text = "请慎重修改自定义分类!";
        
       
        

        if (!IsPostBack)
        {
            blog_system_api blog = new blog_system_api();
            blog.blog_class_get(Request.QueryString["bh"]);

            TextBox1.Text =blog.class_chinesename;
            // TextBox3 keeps the class number across postbacks and is the key Button1_Click
            // updates by.
            TextBox3.Text =blog.class_bh;
        }
    }
    
    //更新分类
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        if (TextBox2.Text != "")
        {
            blog_system_api blog = new blog_system_api();
            blog.blog_class_update(TextBox2.Text, TextBox3.Text);
            Response.Redirect("news_manage.aspx");
            
        }
        else
        {
            Label1.Text = "新的分类名称(文件夹名)不能为空";
        }
    }
}
