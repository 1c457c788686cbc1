public partial class Install_Start
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.Wizard Wizard1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl succesenow;
}
