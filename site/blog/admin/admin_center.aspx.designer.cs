public partial class cydavel_admin_admin_center
{
    protected global::System.Web.UI.WebControls.Label Label1;
}
