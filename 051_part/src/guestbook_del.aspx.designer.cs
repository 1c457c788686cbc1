public partial class admin_guestbook_del
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
