public partial class admin_know_news_check
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
