public partial class cydavel_admin_guestbook_del
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
