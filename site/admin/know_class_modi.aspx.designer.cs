public partial class admin_know_class_modi
{
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
}
