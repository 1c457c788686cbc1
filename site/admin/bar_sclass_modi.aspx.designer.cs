public partial class Admin_bar_sclass_modi
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
}
