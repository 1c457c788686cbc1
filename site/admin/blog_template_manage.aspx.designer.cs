public partial class admin_blog_template_manage
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl add_template;
}
