public partial class Admin_bar_manage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
}
