/*
 * Lets an admin edit one blog template. The first request copies the record chosen by the bh query
 * value into text boxes. The button then saves those values with a new name and goes back to the
 * manage page. The record id is carried between requests in TextBox3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;


public class admin_blog_template_modi : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlLink Link1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox4;
    protected System.Web.UI.WebControls.TextBox TextBox5;
    protected System.Web.UI.WebControls.TextBox TextBox3;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The one-argument Redirect ends the response, so nothing below runs without the admin
        // session key.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");

        }
        Label1.Text = "请慎重修改新闻分类,新闻分类修改会移动该分类下的所有文件!";
        // Filling only on first load keeps posted-back edits from being overwritten before
        // Button1_Click reads them.
        if (!IsPostBack)
        {
            almetra_blog_template template = new almetra_blog_template();
            // A missing bh converts to 0, and non-numeric text throws.
            template.bh = System.Convert.ToInt32(Request.QueryString["bh"]);
            blog_system_api api = new blog_system_api();
            // The fields are read from template after this call, which is expected to fill them.
            api.blog_template_get(template);

            TextBox1.Text = template.template_name;
            TextBox3.Text = template.bh.ToString();
            TextBox4.Text = template.template_css;
            TextBox5.Text = template.template_image;
       }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        // TextBox1 only shows the old name, while the new name in TextBox2 is required; when it is
        // empty, nothing is saved.
        if (TextBox2.Text != "")
        {
            almetra_blog_template template = new almetra_blog_template();
            // The id is read back from TextBox3, so editing that box changes which record is
            // updated.
            template.bh = System.Convert.ToInt32(TextBox3.Text);
            template.template_name = TextBox2.Text;
            template.template_css = TextBox4.Text;
            template.template_image = TextBox5.Text;
            blog_system_api api = new blog_system_api();
            api.blog_template_modi(template);
            Response.Redirect("blog_template_manage.aspx");

        }
        else
        {
            Label1.Text="新的分类名称(文件夹名)不能为空";
        }
      
    }
}
