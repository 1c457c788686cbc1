/*
 * Serves an admin page for blog templates. It sends visitors without an admin session value to
 * another page, shows the add-template panel only when the query asks for it, stores a template
 * built from three text boxes, and marks grid rows when they are clicked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;

public partial class admin_blog_template_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect(url) ends the response by default, so the query checks below run only when
            // the session value exists.
            Response.Redirect("get_your_passport.aspx");
        }
        // Any "add" value other than "template", including none, leaves the panel hidden.
        if (Request.QueryString["add"] == "class")
        {
            this.add_template.Visible = false;
            return;
        }
        if (Request.QueryString["add"] == "template")
        {
            this.add_template.Visible = true;
            return;
        }
        this.add_template.Visible = false;
    }
    /// <summary>
    /// 提交模板
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // All three fields are required. If any one is empty, nothing is inserted.
        if (this.TextBox3.Text == "" || this.TextBox4.Text == "" || this.TextBox5.Text == "")
        {
            this.Label1.Text = "模板添加出错,可能有一信息未填写";
            return;
        }
        try
        {
            almetra_blog_template stemplate = new almetra_blog_template();
            stemplate.template_name = this.TextBox3.Text;
            stemplate.template_css = this.TextBox4.Text;
            stemplate.template_image = this.TextBox5.Text;
            blog_system_api thisapi = new blog_system_api();
            thisapi.blog_template_insert(stemplate);
            Response.Redirect("blog_template_manage.aspx");
        }
        catch (Exception ex)
        {
            Label1.Text = "添加分类出错,可能你的分类标题出现了特殊字符" + ex.ToString();
        }
    }
    /// <summary>
    /// 取消模板
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        this.add_template.Visible = false;
    }
    protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row starts with the same id. Clicking a row changes its id to "out", and
            // nothing sets it back.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
