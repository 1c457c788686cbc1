/*
 * Install page code-behind: a wizard whose finish step disables it and reveals a success panel, a
 * form that builds a blog template from three text boxes and saves it through the blog system API,
 * and buttons that redirect to the admin passport page or the site home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;




public partial class Install_Start : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the success panel shows only in the
        // response to the finish click.
        succesenow.Visible = false;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // All three fields are required; any empty one skips the insert.
        if (TextBox3.Text == "" || TextBox4.Text == "" || TextBox5.Text == "")
        {
            Label1.Text = "模板添加出错,可能有一信息未填写";
        }
        else
        {
            try
            {                
                almetra_blog_template template = new almetra_blog_template();

                template.template_name = TextBox3.Text;
                template.template_css = TextBox4.Text;
                template.template_image = TextBox5.Text;
                blog_system_api api = new blog_system_api();
                api.blog_template_insert(template);
              
                Label1.Text = "添加成功";
            }
            catch (Exception)
            {
                // Every exception from building or inserting the template lands here and shows
                // this one message.
                Label1.Text = "添加分类出错,可能你的分类标题出现了特殊字符";
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../admin/get_your_passport.aspx");
    }
    protected void Wizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
    {
        // Disabling the wizard prevents further navigation once finished.
        Wizard1.Enabled = false;
        succesenow.Visible = true;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("../default.aspx");
    }
}
