public partial class admin_know_del_money
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
