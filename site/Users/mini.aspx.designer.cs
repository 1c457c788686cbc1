public partial class Users_mini
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
