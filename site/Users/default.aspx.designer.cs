public partial class Users_Default
{
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.Label Label1;
}
