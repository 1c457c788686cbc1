public partial class admin_news_manage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl help;
}
