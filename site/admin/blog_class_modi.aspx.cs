/*
 * Lets a logged-in admin rename a blog category. On first load it reads the category whose number
 * comes in the bh query value and shows its name and number. On submit it saves the new name under
 * the number kept in TextBox3 and returns to the manage page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;


public partial class admin_blog_class_modi : System.Web.UI.Page,IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect ends the response here, so without the session value nothing below runs.
            Response.Redirect("get_your_passport.aspx");
        }

        this.Label1.Text = "请慎重修改新闻分类,新闻分类修改会移动该分类下的所有文件!";
        //如果窗口页面不是用于回传 就先读取相应的控件信息
        if (!IsPostBack)
        {
            // Convert.ToInt32 turns a missing bh into 0 and throws on non-numeric text.
            almetra_blog_bigclassname blog_class = new almetra_blog_bigclassname();
            blog_system_api blog_api = new blog_system_api();
            //得到客户端传来的  bh
            blog_class.bh = Convert.ToInt32(Request.QueryString["bh"]);
            //根据bh 查找   新闻分类全部对象
            blog_api.blog_class_get(blog_class);
            this.TextBox1.Text = blog_class.chinesename;
            this.TextBox3.Text = blog_class.bh.ToString();
        }
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only an exactly empty name is refused; a name of spaces still passes.
        if (this.TextBox2.Text != "")
        {
            almetra_blog_bigclassname blog_class = new almetra_blog_bigclassname();
            blog_class.chinesename=this.TextBox2.Text;
            // TextBox3 carries the category number across the postback.
            blog_class.bh = Convert.ToInt32(this.TextBox3.Text);

            blog_system_api blog_api = new blog_system_api();
            blog_api.blog_class_update(blog_class);
            Response.Redirect("blog_manage.aspx");
        }
        else
        {
            this.Label1.Text = "新的分类名称(文件夹名)不能为空";
        }


    }
}
