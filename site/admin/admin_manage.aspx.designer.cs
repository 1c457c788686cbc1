public partial class admin_admin_manage
{
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button7;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl add_admin;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
