public partial class admin_search
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
}
