public partial class admin_blog_class_modi
{
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

    protected global::System.Web.UI.WebControls.Label Label1;

    protected global::System.Web.UI.WebControls.TextBox TextBox1;

    protected global::System.Web.UI.WebControls.TextBox TextBox3;

    protected global::System.Web.UI.WebControls.TextBox TextBox2;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
