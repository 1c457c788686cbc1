public partial class Admin_template_self_modi
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
}
