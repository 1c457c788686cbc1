public partial class admin_search_blog
{
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
}
